/*
 * Keeps one instance alive across scenes and reachable through mee. It requests an AdMob
 * interstitial after one second and loads MenuPage after two. ShowAd shows ads unless no-ads was
 * bought or this is the first launch.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.Advertisements;
using Prime31;


public class GameConfigs : MonoBehaviour {

	public static GameConfigs mee;
	public static bool LoadedNextScene = false;
	private string menuAdImgPath = string.Empty;
	private bool needMenuAd;
	private string[] MenuAdValue;
	public int gameXML_ID;
	public string xmlPaths3 = string.Empty;
	public static string menuAdClickLink = string.Empty;
	private int ourad;
	public XmlDocument xmlDoc;
	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
		mee = this;
	}

	void Start () {
		Invoke ("RequestAdmob", 1f);
		
		
		  	
		Invoke ("LoadMenu", 2f);
		
		
		// A value of 1 marks the first launch. ShowAd shows no ad while the value is 1 and then
		// sets it to 2, so the first ShowAd call of the first launch shows nothing.
		if(!PlayerPrefs.HasKey ("isFirstTimeLaunch"))
			PlayerPrefs.SetInt("isFirstTimeLaunch",1);	

	}

	
	
	void xmlparseNSetData (string wwwtext) 
	{
	}
	
	
   
		

	
	public void showOurAd ()
	{
	
    }
	
	public void ShowMoreGames()
	{
        Application.OpenURL(string.Empty);
	}
	private void LoadMenu()
	{ 		
			Application.LoadLevel("MenuPage");	

	}
	
	void RequestAdmob()
	{
		if(PlayerPrefs.GetInt("NoAdsBuy")!=1)
		{
			AdMobAndroid.requestInterstital( "YOUR_ADMOB_INTERSTITIAL_UNIT_ID" );
		}
	}

	public void ShowAd()
	{
		Debug.Log("in  Show ad...");
		
		if(PlayerPrefs.GetInt("NoAdsBuy")!=1 && PlayerPrefs.GetInt("isFirstTimeLaunch")!=1)
		{
			if( AdMobAndroid.isInterstitalReady() )
			{
    			AdMobAndroid.displayInterstital();
				
				// After an interstitial is shown, a new one is requested 60 seconds later.
				Invoke("RequestAdmob",60);
			}
			else 
			{
				// Falls back to Unity Ads when no interstitial is ready.
				Advertisement.Show(null, null);
					
			}
		}
				
		// Runs whether or not an ad was shown.
		PlayerPrefs.SetInt("isFirstTimeLaunch",2);		
	}
}
