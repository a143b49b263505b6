/*
 * Runs the level-failed screen: on start it finds the home, retry, text and strip textures by
 * name, resizes each from a 1280x480 reference through guiControl, moves the buttons and text off
 * screen and slides them back with iTween. An ad is shown once, 1.5 seconds in. Each frame a left
 * click is tested against the retry and home buttons. Retry stores "level" plus the current level
 * number in Loading.levelName and opens the Loading scene; home opens MenuPage.
 */
using UnityEngine;

public class LevelFailPage : MonoBehaviour {
	
	GUITexture homeBtn,whiteStrip,retryBtn,downStrip,title,mainBg,text;
		
	private Vector3 _homePos,_textPos = new Vector3 (0.3f, 0.47f, 3f);
	private Vector3 _quitPos, _retryPos, _morePos, _borderBg;
	
	void Start () {
		
		homeBtn = GameObject.Find ("HomeBtn").guiTexture;
		
		_homePos = homeBtn.transform.position;
		
		// GUITexture positions are in viewport units, so adding 1 to y keeps the button above the
		// visible area until the tween at the end of Start brings it back.
		homeBtn.transform.position = new Vector3(_homePos.x,_homePos.y+1,_homePos.z);

		// The inset below is rebuilt from Screen.width divided by guiControl.ydashval and zval,
		// which are read right after this call, so the call must come first for each texture.
		guiControl.buttoncalculations(homeBtn.gameObject.guiTexture.pixelInset.width,homeBtn.gameObject.guiTexture.pixelInset.height,1280f,480f);
		
		homeBtn.pixelInset = new Rect (0, 0, 
			Screen.width / guiControl.ydashval, 
			Screen.width/ guiControl.zval);
			
			
		text = GameObject.Find ("Text").guiTexture;
		
		_textPos = text.transform.position;
		
		text.transform.position = new Vector3(_textPos.x,_textPos.y+1,_textPos.z);

		guiControl.buttoncalculations(text.gameObject.guiTexture.pixelInset.width,text.gameObject.guiTexture.pixelInset.height,1280f,480f);
		
		text.pixelInset = new Rect (0, 0, 
			Screen.width / guiControl.ydashval, 
			Screen.width/ guiControl.zval);
			
			
		whiteStrip = GameObject.Find ("whiteStrip").guiTexture;

		guiControl.buttoncalculations(whiteStrip.gameObject.guiTexture.pixelInset.width,whiteStrip.gameObject.guiTexture.pixelInset.height,1280f,480f);
		
		whiteStrip.pixelInset = new Rect (0, 0, 
			Screen.width / guiControl.ydashval, 
			Screen.width/ guiControl.zval);
			
		retryBtn = GameObject.Find ("RetryBtn").guiTexture;
		
		_retryPos = retryBtn.transform.position;
		
		// Subtracting 2 starts the retry button below the screen, so it slides up from the bottom.
		retryBtn.transform.position = new Vector3(_retryPos.x,_retryPos.y-2,_retryPos.z);

		guiControl.buttoncalculations(retryBtn.gameObject.guiTexture.pixelInset.width,retryBtn.gameObject.guiTexture.pixelInset.height,1280f,480f);
		
		retryBtn.pixelInset = new Rect (0, 0, 
			Screen.width / guiControl.ydashval, 
			Screen.width/ guiControl.zval);
			
		downStrip = GameObject.Find ("downStrip").guiTexture;
		
		guiControl.buttoncalculations(downStrip.gameObject.guiTexture.pixelInset.width,downStrip.gameObject.guiTexture.pixelInset.height,1280f,480f);
		
		downStrip.pixelInset = new Rect (0, 0, 
			Screen.width / guiControl.ydashval, 
			Screen.width/ guiControl.zval);
			
		// Home and retry both land at y 0.2, not at their scene y, while the text returns to its
		// saved y; with delays of 1 and 0.9 seconds and 0.4-second moves they settle by 1.4 and
		// 1.3 seconds.
		iTween.MoveTo(homeBtn.gameObject,iTween.Hash("x",_homePos.x,"y",0.2,"time",0.4,"delay",1,"easetype","easeOutQuint"));		
		iTween.MoveTo(retryBtn.gameObject,iTween.Hash("x",_retryPos.x,"y",0.2,"time",0.4,"delay",0.9,"easetype","easeOutQuint"));		
		iTween.MoveTo(text.gameObject,iTween.Hash("x",_textPos.x,"y",_textPos.y,"time",0.4,"delay",0.9,"easetype","easeOutQuint"));		
		
		 // Fires once at 1.5 seconds, just after the slide-ins above have finished.
		 Invoke("foradd",1.5f);
	}

	void foradd(){
		
		GameConfigs.mee.ShowAd();
		
		CancelInvoke("foradd");
	}
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			MovingControls(Input.mousePosition);
		}
	}
	void bgVisible(){
		
	}
	
	bool levelFailBool;
	
	void MovingControls(Vector2 position){
		
		if(retryBtn.GetScreenRect().Contains(position)){
			levelFailBool=true;
			
		}
		
		if(levelFailBool){
			
			levelFailBool=false;
			// With Status.currentlevel 3 this stores "level3", which the Loading scene streams and
			// then opens.
			Loading.levelName="level"+Status.currentlevel;			
			Application.LoadLevel("Loading");
		}
		
		
		if(homeBtn.GetScreenRect().Contains(position)){
			
			Application.LoadLevel("MenuPage");
		}
	}
	
	
}
