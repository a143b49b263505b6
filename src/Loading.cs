/*
 * Shows the loading screen between scenes. Start sizes the background from a 1280x800 reference
 * and tweens it. Update polls the stream progress of the scene named in levelName and loads that
 * scene two seconds after progress reaches 1.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	GUITexture bgtexture;
	
	Rect wheelPosition;
	
	Vector2 wheelCenter;
	
	public static int getLevelName;
	
	float min;
	float angle = 10;
	
	GUITexture loadingtext,title;
	GUITexture TxtThree;
	Vector2 deltaPivot = Vector2.zero;
	
	GUITexture backBtn,homeBtn,continueBtn,moregameBtn,bloodTitlePage;
	GUITexture menuBg,menuScreenButtonStrip,downStrip;
	Vector3 _homePos = new Vector3 (0, 0.9f, 6);
	Vector3 _backPos = new Vector3 (0, 0, 5);
	Vector3 _moreGamesPos= new Vector3 (0.865f, 0.91f, 10 );
	Vector3 _continuePos = new Vector3 (0.82f, 0, 5);
	Vector3 _wheelPos = new Vector3 (0.4f, 1.2f, 6);
	/// <summary>
	/// Set by the caller before it loads this scene; the default is the name of this scene itself.
	/// </summary>
	public static  string levelName = "Loading";	
	// Use this for initialization
	void Start () {
		
		menuBg = GameObject.Find ("menuBg").guiTexture;
	
		guiControl.buttoncalculations(menuBg.gameObject.guiTexture.pixelInset.width,menuBg.gameObject.guiTexture.pixelInset.height,1280f,800f);
		
		menuBg.pixelInset = new Rect (0, 0, 
			Screen.width / guiControl.ydashval, 
			Screen.width/ guiControl.zval);
			
		iTween.FadeTo(menuBg.gameObject,iTween.Hash("alpha",1,"time",0.8f,"delay",0.1,"easetype","easeOutQuint"));		
		// The background fades to full alpha while it scales to zero, both over 0.8 seconds after
		// a 0.1-second delay.
		iTween.ScaleTo(menuBg.gameObject,iTween.Hash("x",0,"y",0,"time",0.8f,"delay",0.1,"easetype","easeOutQuint"));	
	}

	// Update is called once per frame
	void Update () {
		// Grows by 100 per second of frame time.
		angle += 100 * Time.deltaTime;
		
		float current = Application.GetStreamProgressForLevel (levelName);
		
		// Progress runs from 0 to 1, so min rises by one per frame only while it does not exceed
		// progress: it holds at 1 until progress is 1, then reaches 2.
		if(min <= current){
			min++;	
		}	
		
		if(Application.GetStreamProgressForLevel (levelName)==1){
			StartCoroutine (wait());
		}
		if(Input.GetMouseButtonDown(0)){
			MovingControls(Input.mousePosition);
			
		}	
	}
	
	void MovingControls(Vector2 position){
		
	}
	
	void OnGUI() {
        Matrix4x4 svMat = GUI.matrix;
          
          // The matrix is saved and put back with nothing drawn in between.
          GUI.matrix = svMat;	
		
	}
	
	IEnumerator wait(){
		
		yield return new WaitForSeconds (2);
		
		Application.LoadLevel(levelName);
	}
}
