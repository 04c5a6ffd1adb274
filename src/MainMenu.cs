/*
 * Draws the title menu with immediate-mode GUI: music and sound toggles saved in PlayerPrefs as
 * the strings "True" or "False", a button that loads scene 1, two buttons that open web pages, and
 * a quit confirmation. Start writes any missing keys and sets AudioListener.volume from them, and
 * OnGUI flips the keys on each click. Both toggles drive the one global AudioListener.volume. The
 * static isQuit flag, set by Escape, decides whether OnGUI draws the main panel or the quit panel.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	[HideInInspector]
public AudioSource music;
	[HideInInspector]
public Texture sound;
	[HideInInspector]
public Texture music1;
	[HideInInspector]
public Texture debutton;
	[HideInInspector]
public Texture demusic;

	public GUISkin guiSkin;
	public static bool isQuit=false;
	public bool issetting,MenuCameraOne,menu=true;
	public Texture Name,texQuit;
	public float fadeSpeed=0.5f;

	// Use this for initialization
	void Awake () {

	}

	void Start () {

		// Both keys start as True on the first launch; after that, the saved choices hold.
		if(!PlayerPrefs.HasKey("MusicOn"))
		PlayerPrefs.SetString("MusicOn","True");

		if(!PlayerPrefs.HasKey("SoundOn"))
		PlayerPrefs.SetString("SoundOn","True");
	

		// The sound check runs second, so outside scene 0 it decides the final volume: MusicOn
		// "True" with SoundOn "False" ends at 0.
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			AudioListener.volume = 0;
				} else {
			AudioListener.volume=1;
				}
		
		if (PlayerPrefs.GetString ("SoundOn") == "False") {
			if(Application.loadedLevel!=0)
			AudioListener.volume=0;
				} else {
			if(Application.loadedLevel!=0)
					AudioListener.volume=1;
		}
	
	
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Every Rect is a fraction of the screen, so the layout scales: at 1920 by 1080 the music
	/// toggle sits at x 1584, y 10.8, size 115.2 by 86.4.
	/// </summary>
	void OnGUI()
	{

		GUI.skin = guiSkin;

		// isQuit is static, so its value is shared by every MainMenu instance.
		if (Input.GetKeyDown (KeyCode.Escape))
			isQuit = true;

		if (!isQuit) {
			GUI.DrawTexture(new Rect(Screen.width*0.08f,Screen.height*0.15f,Screen.width*0.425f,Screen.height*0.325f),Name);
			// Each toggle draws one of two buttons chosen by the saved string; a click flips the
			// string, and Save writes it out so the choice outlasts a restart.
			if(PlayerPrefs.GetString("MusicOn")=="True")
			{
				if(GUI.Button(new Rect(Screen.width*0.825f, Screen.height*0.01f, Screen.width*0.06f, Screen.height*0.08f), music1,guiSkin.customStyles[5]))
				{
				PlayerPrefs.SetString("MusicOn","False");
					AudioListener.volume=0;
					PlayerPrefs.SetString("MusicOn","False");
					PlayerPrefs.Save();
				}
			}
				else if(GUI.Button(new Rect(Screen.width*0.825f, Screen.height*0.01f, Screen.width*0.06f, Screen.height*0.08f), demusic,guiSkin.customStyles[6]))
					{
		PlayerPrefs.SetString("MusicOn","True");
						AudioListener.volume=1;
						PlayerPrefs.Save();
					}
			
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
				
				
				if(GUI.Button(new Rect(Screen.width*0.91f, Screen.height*0.01f, Screen.width*0.06f, Screen.height*0.08f),sound,guiSkin.customStyles[7]))
				{
					PlayerPrefs.SetString("SoundOn","False");
					
					if(Application.loadedLevel!=0)
					AudioListener.volume=0;
			
					PlayerPrefs.Save();
				}
				
			}
			else if(GUI.Button(new Rect(Screen.width*0.91f, Screen.height*0.01f, Screen.width*0.06f, Screen.height*0.08f),debutton,guiSkin.customStyles[8]))
				{
					PlayerPrefs.SetString("SoundOn","True");
					PlayerPrefs.Save();
			}
			
			// The label is empty, so the custom style supplies the picture; guiSkin.customStyles
			// needs entries 0 to 8 for this method.
			if(GUI.Button(new Rect(Screen.width*0.625f, Screen.height*0.5f, Screen.width*0.3f, Screen.height*0.125f), string.Empty,guiSkin.customStyles[1]))
			{
					
				// Load then starts the Android activity indicator while the scene loads.
				Application.LoadLevel(1);
				Load();
				
			}
			
			if(GUI.Button(new Rect(Screen.width*0.625f, Screen.height*0.625f, Screen.width*0.3f, Screen.height*0.125f), string.Empty,guiSkin.customStyles[3]))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			}
			if(GUI.Button(new Rect(Screen.width*0.625f, Screen.height*0.75f, Screen.width*0.3f, Screen.height*0.125f), string.Empty,guiSkin.customStyles[4]))
			{
				Application.OpenURL("http://www.facebook.com/sharer.php?u='https://play.google.com/store/apps/details?id=com.example.temple.witches.sniperattack");
			}
		}
		// This is a second if, not an else, so one call draws only one panel; pressing "No" clears
		// isQuit and the main panel returns on the next call.
		if (isQuit) {
			GUI.DrawTexture(new Rect(Screen.width*0.225f,Screen.height*0.2f,Screen.width*0.6f,Screen.height*0.2f),texQuit);
			if(GUI.Button(new Rect(Screen.width*0.375f, Screen.height*0.45f, Screen.width*0.3f, Screen.height*0.125f), string.Empty,guiSkin.customStyles[0]))
			{
				Application.Quit();
			}
			
			if(GUI.Button(new Rect(Screen.width*0.375f, Screen.height*0.575f, Screen.width*0.3f, Screen.height*0.125f), string.Empty,guiSkin.customStyles[2]))
			{
				isQuit=false;
			}
		}
	}
	void Load(){
		
		
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);
		Handheld.StartActivityIndicator();
		
		
	}

}
