/*
 * On Awake, creates an Android Java plugin object and asks it to load an interstitial, then each
 * frame polls it and displays the interstitial once it reports loaded.
 */
using UnityEngine;
[System.Serializable]
public class AdmobInterstitial : MonoBehaviour
{
 static AdmobInterstitial s_Controller;
 static AndroidJavaObject jo;
 static int iTime;	
	public bool bol_ = true;
 public static string InterUnit_Id ="ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
 // Use this for initialization
 void Awake(){
  s_Controller=this;
  jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
  jo.Call("playintads",InterUnit_Id);
 }
 // Update is called once per frame
 void Update(){
  if(jo.Call<bool>("isInterstitialLoaded") && bol_){
			// Cleared before displaying so later frames skip the display call unless bol_ is set
			// true again.
			bol_ = false;
   jo.Call("displayInterstitial");
  }
 }
}
