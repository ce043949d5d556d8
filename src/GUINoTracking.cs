/*
 * Draws the ARCamera's corner buttons and help text. Tracking handlers set activate when a target
 * is lost. Update consumes it and starts a 2 s timer, after which showGUI turns on the parent,
 * marker download and info buttons. Handlers set GUIshow false on tracking found, which suppresses
 * all drawing here. The other GUI scripts read showInfo so they stay quiet while the help text is
 * open. cancelAllGUI turns the buttons off and stops pending timers.
 */
using UnityEngine;
using System.Collections;


public class GUINoTracking : MonoBehaviour {
	public Texture2D icon;
	public bool activate;
	private bool showGUI;
	private bool waiting;
	private Rect buttonrect;
	public Font myfont;
	public bool showInfo;
	public Texture2D rahmen;
	public GUISkin noneskin;
	public Texture2D dlbutton;
	public Texture2D eltern;
	public string markerURL;
	public GameObject parentingCheck;
	public bool GUIshow = true;

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Finds "Anchor Parenting" once and deactivates it, so it appears only after the parent
		// button is tapped.
		if(parentingCheck == null){
			parentingCheck = GameObject.Find("Anchor Parenting");
			parentingCheck.SetActive(false);
		}
		if(activate){

			activate = false;
			// While a 2 s timer is running, further activate requests are consumed without
			// starting a second timer.
			if(!waiting){
				StartCoroutine(waitToEnableGui());
			}
		}
	}

	public bool getActive(){
		return showGUI;
	}
	void OnGUI(){
		
		if(GUIshow){

			float screenheight = Screen.height;
			float screenwidth = Screen.width;
	        float halfWidth = (screenheight/2) - 580;
			float quotient = 1;
			GUIStyle txtstyle = new GUIStyle();
			if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft ||
			   Input.deviceOrientation == DeviceOrientation.LandscapeRight ||
			   Input.deviceOrientation == DeviceOrientation.FaceUp){
				if(screenwidth > screenheight){
					screenwidth = screenheight;
				}
			}
			// Later checks override earlier ones, so the smallest matching threshold wins: a
			// height of 720 gives 0.6, and a height above 1280 keeps 1. The button side is
			// screenheight/8*quotient, so 720 gives 90*0.6 = 54 px.
			if(screenheight <= 1280){
				quotient = 0.8f;
			}
			if(screenheight <= 1024){
				quotient = 0.7f;
			}
			if(screenheight <= 854){
				quotient = 0.65f;
			}
			if(screenheight <= 800){
				quotient = 0.6f;
			}

			if(screenheight <= 480){
				quotient = 0.4f;
			}

			if(screenheight <= 320){
				quotient = 0.3f;
			}

			if(screenheight <= 240){
				quotient = 0.1f;
			}

			if(showGUI){
				// The info icon sits 20 px from the right edge, and the download button is one
				// button width further left.
				buttonrect = new Rect(Screen.width-((screenheight/8)*quotient)- 20,10,(screenheight/8)*quotient,(screenheight/8)*quotient);
				GUI.DrawTexture(buttonrect,icon,ScaleMode.ScaleToFit,true,0.0F);
				if(dlbutton != null){
					GUI.DrawTexture(new Rect(Screen.width-((2*(screenheight/8))*quotient)- 20,10,(screenheight/8)*quotient,(screenheight/8)*quotient),dlbutton,ScaleMode.ScaleAndCrop);
				}
				GUI.skin = noneskin;
				GUI.DrawTexture(new Rect(20,10,(screenheight/8)*quotient,(screenheight/8)*quotient),eltern,ScaleMode.ScaleAndCrop);
				// Buttons with empty text are drawn over the textures using noneskin to catch
				// taps; the skin is reset to null afterwards so it doesn't affect other GUI.
				if(GUI.Button(new Rect(20,10,(screenheight/8)*quotient,(screenheight/8)*quotient),string.Empty)){
					parentingCheck.SetActive(true);
				}
				if(GUI.Button(new Rect(Screen.width-((2*(screenheight/8))*quotient)- 20,10,(screenheight/8)*quotient,(screenheight/8)*quotient),string.Empty)){
					StartCoroutine(loadingMarker());
				}
				if(GUI.Button(buttonrect,string.Empty)){
					showInfo = true;
					
				}
				GUI.skin = null;
			}

			if(showInfo){
				
				RahmenUndText.Instance.showGUI("Du siehst noch nicht \n was du sehen willst? \n\n Damit dein Smartphone \n die Bilder des \n Buches erkennt, \n muss die ganze Seite des \n Sharky-Buches auf \n dem Display zu sehen \n sein. Warte ein \n bischen, bis die \n Kamera das Bild \n scharf gestellt hat - \n und schon kann der \n abenteuerliche Spass \n losgehen.","Weiter");
				if(Input.touches.Length>0){
					if(Input.touches[0].phase == TouchPhase.Began){
						RahmenUndText.Instance.hideGUI();
						showInfo = false;
					}
				}
			}
		}
	}
	IEnumerator loading(){
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("SharkyGameStandAlone");
		yield return new WaitForSeconds(.5f);
	}
	IEnumerator waitToEnableGui(){
		waiting = true;
		yield return new WaitForSeconds(2f);
		showGUI = true;
		waiting = false;
	}
	public void cancelAllGUI(){
		showGUI = false;
		waiting = false;
		StopAllCoroutines();
	}
	IEnumerator loadingMarker(){
		Application.OpenURL(markerURL);
		yield return new WaitForSeconds(.5f);
	}
}
