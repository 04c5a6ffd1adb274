/*
 * Draws the in-game HUD every GUI pass: a health bar, a full-screen blood overlay while
 * Animal_attack.isDrawBloodTexture is set, and the kill count from DamageManager.deadcounter.
 * Update turns the static player_Health into the bar width newBarWidth, and OnGUI draws it.
 */
using UnityEngine;

namespace gamecontroller
{
	public class Gameplay : MonoBehaviour {

		public static Gameplay gameplay;

		public Texture clockFG;
		public Texture clockBG;
		public Texture blood;
		public Texture KillTex;

		float healthBarX,healthBarY,healthBarWidth,healthBarHeight;
		[HideInInspector]
		public float newBarWidth;
		public static float player_Health = 1000f;//Charcters Health
		[HideInInspector]
		public float currentHealth;
		public GUISkin guiSkin;

		void Start()
		{

			// Sets the static reference to this instance, and resets player_Health so that the
			// value left by an earlier scene is replaced.
			gameplay = this;
			currentHealth = 100f;

			player_Health = 1000f;
			healthBarWidth = Screen.width * 0.3f;
			healthBarHeight = Screen.height * 0.05f;
			healthBarX = Screen.width * 0.1f;
			healthBarY = Screen.height * 0.005f;
		}

		void Update ()
		{
				if(player_Health > 0f)
				{
				// A health of exactly 1000 is read as untouched, so the bar uses currentHealth
				// (100) and stays full. For example, at Screen.width 1000, healthBarWidth is 300
				// and the bar is 300 / 1.23 ≈ 244.
				if( player_Health == 1000f)//Player Health Initialize
				{

					newBarWidth = ((currentHealth/100f)*healthBarWidth) / 1.23f;
				}
				else
				{
					// Once health changes, it is scaled out of 1000. At 500 health and width 300,
					// the bar is 0.5 * 300 / 1.23 ≈ 122. At or below zero the block is skipped, so
					// the bar keeps its last width.
					currentHealth = player_Health;
					newBarWidth = ((currentHealth/1000f)*healthBarWidth) / 1.23f;
				}
			}
		}

		void OnGUI()
		{

			GUI.DrawTexture(new Rect(Screen.width * 0.095f, Screen.height * 0.01f, Screen.width * 0.3f, Screen.height * 0.08f), clockBG );
			GUI.DrawTexture(new Rect(Screen.width * 0.125f, Screen.height * 0.0325f, newBarWidth, Screen.height *  0.0375f), clockFG);

			if(Animal_attack.isDrawBloodTexture)
			{
				GUI.DrawTexture(new Rect(0f , 0f , Screen.width , Screen.height) , blood);
				// The IsInvoking guard schedules only one DisableTexture call while the overlay is
				// showing, so it clears about one second after it first appears.
				if(!IsInvoking("DisableTexture"))
					Invoke("DisableTexture" , 1f);
			}


			GUI.DrawTexture(new Rect(Screen.width*0.01f,Screen.height*0.1f,Screen.width*0.15f , Screen.height*0.06f), KillTex);

			GUI.Label(new Rect(Screen.width*0.11f,Screen.height*0.105f,Screen.width*0.3f,Screen.height*0.3f),""+ DamageManager.deadcounter,guiSkin.customStyles[5]);

		}
		private void DisableTexture()
		{
			Animal_attack.isDrawBloodTexture = false;
		}

	}
}
