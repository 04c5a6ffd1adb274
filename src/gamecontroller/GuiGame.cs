/*
 * Runs the level's end and pause screens. Update counts the live objects tagged "Enemy" and
 * "Monsters". OnGUI shows a game-over panel once Gameplay.player_Health drops to zero or below. It
 * shows a complete panel once Delay has set isClear after both counts reach zero. It shows a pause
 * panel after the pause button or Escape. Each panel turns off this GameObject's
 * FPSInputController and Gameplay and hides the joystick and touch objects. Each panel shows one
 * interstitial through its own isXAdd flag and offers restart or menu buttons.
 */
using UnityEngine;

namespace gamecontroller
{
	public class GuiGame : MonoBehaviour
	{
			public bool isPauseAdd = true;
			public bool isClearAdd = true;
			public bool isFailAdd = true;
			public Texture GameOver;
			public Texture GameComplete;
			public Texture Pause;
			public GUISkin guiSkin;
			FPSInputController fpsinput;
			Gameplay gplay;
			public GameObject joystick;
			public GameObject touch;
			int enemycounter;

			GameObject[] enemy;
			GameObject[] monsters;
			int monstercount;
			bool isPause;
			bool isClear;
			bool isPauseButton = true;

			void Start ()
			{
			HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			HZInterstitialAd.fetch ("default");
			isPauseAdd = true;
			AudioListener.volume = 1f;
			// Reloading the scene runs Start again, which restores time scale and volume after a
			// panel set them to zero.
			Time.timeScale = 1f;
			// Both components are fetched from this same GameObject, and OnGUI turns them on and
			// off.
			fpsinput = this.gameObject.GetComponent<FPSInputController>();
			gplay  = this.gameObject.GetComponent<Gameplay>();
			fpsinput.enabled = true;
			gplay.enabled = true;
			joystick.SetActive (true);
			touch.SetActive (true);

			enemy = GameObject.FindGameObjectsWithTag ("Enemy");
			enemycounter = enemy.Length;

			monsters = GameObject.FindGameObjectsWithTag ("Monsters");
			monstercount = monsters.Length;
			}

			void Update ()
			{
			// Counts are redone every frame, so destroyed or deactivated tagged objects drop out,
			// since FindGameObjectsWithTag returns only active ones.
			enemy = GameObject.FindGameObjectsWithTag ("Enemy");
			enemycounter = enemy.Length;

			monsters = GameObject.FindGameObjectsWithTag ("Monsters");
			monstercount = monsters.Length;
			}

			void Delay ()
			{
				// isClear is never reset here, so the complete panel stays until the scene is
				// reloaded.
				isClear = true;
			}
			void OnGUI ()
			{
				// =====================================
				// Character Death Panel =====
				// ====================================
				if (Gameplay.player_Health <= 0) {

				AudioListener.volume = 0f;

				// Disable character controll script
        			fpsinput.enabled = false;
				gplay.enabled = false;
				joystick.SetActive (false);
				touch.SetActive (false);
				// Disable Pause Button
				isPauseButton = false;
				// Time scale to 0
				Time.timeScale = 0;

				// Show Game Over GUI Textures
				GUI.DrawTexture (new Rect (Screen.width * 0.225f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.2f), GameOver);

				// Set to false after one show, so the interstitial is not shown again on every GUI
				// event while the panel stays up.
				if (isFailAdd == true) {
					HZInterstitialAd.show ("default");
					isFailAdd = false;
				}

				// Restart the scene
				if (GUI.Button (new Rect (Screen.width * 0.375f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.height * 0.125f), string.Empty, guiSkin.customStyles [1])) {
					// Reloads the current scene by its build index.
					Application.LoadLevel (Application.loadedLevel);
				}
				// Go back to the menu
				if (GUI.Button (new Rect (Screen.width * 0.375f, Screen.height * 0.575f, Screen.width * 0.3f, Screen.height * 0.125f), string.Empty, guiSkin.customStyles [0])) {
					// Loads the scene at build index 0.
					Application.LoadLevel (0);
				}
			}
		

				// ===============================
				// if no enemy is found
				// ==============================
				if (enemycounter == 0 && monstercount == 0) {
					// OnGUI runs several times per frame, so while both counts stay zero this
					// schedules many Delay calls. Each one only sets isClear to true two seconds
					// later.
					Invoke ("Delay", 2);
				}

				// ========================================
				// if you clear all enemies (game Complete panel)
				// ========================================
				if (isClear == true) {
				AudioListener.volume = 0f;

				// disable character 
				fpsinput.enabled = false;
				gplay.enabled = false;
				joystick.SetActive (false);
				touch.SetActive (false);
				// Disable Pause Button
				isPauseButton = false;
				// Show Game Complete GUI Textures
				GUI.DrawTexture (new Rect (Screen.width * 0.225f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.2f), GameComplete);

				if (isClearAdd == true) {
					HZInterstitialAd.show ("default");
					isClearAdd = false;
				}

				// Restart the scene
				if (GUI.Button (new Rect (Screen.width * 0.375f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.height * 0.125f), string.Empty, guiSkin.customStyles [1])) {
					Application.LoadLevel (Application.loadedLevel);
				}
				// Go back to the menu
				if (GUI.Button (new Rect (Screen.width * 0.375f, Screen.height * 0.575f, Screen.width * 0.3f, Screen.height * 0.125f), string.Empty, guiSkin.customStyles [0])) {
					Application.LoadLevel (0);
				}
			}
		

				// Pause button
				if (isPauseButton == true) {
					// GetKey stays true while Escape is held, so holding it keeps requesting the
					// pause.
					if (GUI.Button (new Rect (Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.06f, Screen.height * 0.08f), string.Empty, guiSkin.customStyles [3]) || Input.GetKey (KeyCode.Escape)) {
						//Actvate the game is pause condition
						isPause = true;
					}
				}

				// Pause panel
				if (isPause == true) {
					AudioListener.volume = 0f;

					// set the time scale to 0
					Time.timeScale = 0;
					// Hides the pause button so it can't be pressed again while the panel is open.
					isPauseButton = false;
					// Disable character 
					fpsinput.enabled = false;
					gplay.enabled = false;
					joystick.SetActive (false);
					touch.SetActive (false);

					// Show Pause GUI Textures
					GUI.DrawTexture (new Rect (Screen.width * 0.225f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.2f), Pause);

					if (isPauseAdd == true) {
						HZInterstitialAd.show ("default");
						isPauseAdd = false;
					}

					// Restart the scene
					if (GUI.Button (new Rect (Screen.width * 0.375f, Screen.height * 0.575f, Screen.width * 0.3f, Screen.height * 0.125f), string.Empty, guiSkin.customStyles [1])) {
						Application.LoadLevel (Application.loadedLevel);
					}
				
					// Go back to the menu
					if (GUI.Button (new Rect (Screen.width * 0.375f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.125f), string.Empty, guiSkin.customStyles [0])) {
						Application.LoadLevel (0);
					}
				
					// Resume Button
					if (GUI.Button (new Rect (Screen.width * 0.375f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.height * 0.125f), string.Empty, guiSkin.customStyles [4])) {
						// Resume undoes everything the pause panel changed. It restores volume and
						// time scale, turns the controls back on and shows the pause button again.
						isPause = false;
						AudioListener.volume = 1f;
						// set the time scale to the normal
						Time.timeScale = 1;
				
						// Active the character controll
						fpsinput.enabled = true;
						gplay.enabled = true;
						joystick.SetActive (true);
						touch.SetActive (true);
						//Active the Pause Button
						isPauseButton = true;
						// Re-arms the pause interstitial so the next pause shows one again.
						isPauseAdd = true;
					}
				}

			}

	}
}
