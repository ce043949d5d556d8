/*
 * Screenshot button. A tap hides the button and waits for the end of the frame, then reads the
 * screen into screenshotTexture. One second later it sets drawShareDialogue, and the next OnGUI
 * writes a timestamped PNG to persistentDataPath, adds it to the gallery and shows a toast. A
 * separate path runs when an Android alert returns "Ja": it logs into Facebook if needed and posts
 * the PNG after two 3 s waits, and completionHandler reports the result.
 */
using UnityEngine;
using System.Collections;

public class GUIScreenshot : MonoBehaviour {
	public Texture2D screenbuttontex;
	public Texture2D Screenshotrahmen;
	public Texture2D speicherntex;
	public Texture2D fertigtex;
	
	private bool buttonclicked;
	private bool hideGUI;
	public bool drawShareDialogue;
	private Texture2D screenshotTexture;
	
	public bool GUIEnabled = true;
	private Rect ShareButtonPosition;
  	private Rect SaveButtonPosition;
	private Rect DeleteButtonPosition;
	private bool savebuttonEnabled = true;
	public GUISkin skin;


	private bool grab;
	private byte[] bytes;
	private Texture2D testscreenshot;
	private bool testbool;
	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps a disabled component from receiving
	/// alert clicks.
	/// </summary>
	void OnEnable() {
  		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
 	}
	
	void OnDisable() {
 	 	EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
	}
	void Update(){
		
	}
	void Start () {
		FacebookAndroid.init(true);
	}
	
	public bool getButtonClicked(){
		return buttonclicked;
	}
	void OnGUI(){
		

		
		float screenheight = Screen.height;
		float screenwidth = Screen.width;
		float quotient = 1;
		
		// As in GUINoTracking, the smallest matching height wins. The button is scaled by
		// quotient+0.1: at a height of 800 it is 0.7 of the texture size, centered at the bottom
		// edge.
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
			quotient = 0.25f;
		}
		if(screenheight <= 320){
			quotient = 0.25f;
		}
		
		
		if(GUIEnabled && !hideGUI && !drawShareDialogue){
			Rect buttonrectscreen = new Rect(Screen.width/2-screenbuttontex.width*(quotient+0.1f)/2,Screen.height-screenbuttontex.height*(quotient+0.1f),screenbuttontex.width*(quotient+0.1f),screenbuttontex.height*(quotient+0.1f));
			if(GUI.Button(buttonrectscreen,screenbuttontex,GUIStyle.none)){
			buttonclicked = true;
			// Consuming the event stops other GUI controls from reacting to the same click.
			Event.current.Use();
				ScreenCapture();
				testbool = true;
			}
		}
		 if(screenshotTexture && drawShareDialogue && savebuttonEnabled){
			// The flag is cleared before saving, so each capture is written only once.
			drawShareDialogue = false;
			Event.current.Use();
			byte[] bytes = screenshotTexture.EncodeToPNG();
			string name = System.DateTime.Now.ToString("MMdd_HHmmss")+"Sharky.png";
			string path = Application.persistentDataPath+"/"+name;
			System.IO.File.WriteAllBytes(path,bytes);

			EtceteraAndroid.saveImageToGallery(path,name);
			EtceteraAndroid.showToast("Gesichert", true);
		}
		
	}
	private void ScreenCapture(){
		// With hideGUI set, the button isn't drawn in the captured frame; ScreenshotShareDialogue
		// clears hideGUI again afterwards.
		hideGUI = true;
		grab = true;
		StartCoroutine(OnPostRender());
	}
	IEnumerator waitalittlelonger(){
		yield return new WaitForSeconds(1.0f);
		ScreenshotShareDialogue();
	}
	private void ScreenshotShareDialogue(){
		drawShareDialogue = true;
		hideGUI = false;
	}
	
	private void alertButtonClickedEvent( string positiveButton )
	{
		// Only the button labelled "Ja" starts posting; other labels are ignored.
		if(positiveButton.Equals("Ja")){
			EtceteraAndroid.showProgressDialog("Posting","Poste Bild");
			if(!FacebookAndroid.isSessionValid()){
				EtceteraAndroid.showToast("Logging in to Facebook", true);
				FacebookAndroid.loginWithReadPermissions(new string[] {"email"});
			}

			StartCoroutine(waitandDoRelogin());
		}


	}
	IEnumerator waitForFlagSet(){
		yield return new WaitForSeconds(.7f);
		buttonclicked = false;

	}
	
	IEnumerator waitandDoRelogin(){
		yield return new WaitForSeconds(3);
		string[] permissions = {"publish_actions","publish_stream"};
		// This encodes whatever screenshotTexture holds when the 3 s wait ends, so it needs a
		// capture to exist by then.
		bytes = screenshotTexture.EncodeToPNG();
		StartCoroutine(waitAndPostImage());
		
	}
	/// <summary>
	/// Runs as a coroutine, not a camera callback. WaitForEndOfFrame lets ReadPixels copy the
	/// finished frame, and the previous texture is destroyed before a new one is made.
	/// </summary>
	IEnumerator OnPostRender(){
		if(grab){
			yield return new WaitForEndOfFrame();
			if(screenshotTexture) Destroy(screenshotTexture);
			screenshotTexture = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24,false);
			screenshotTexture.ReadPixels( new Rect(0f,0f,Screen.width,Screen.height),0,0);
			screenshotTexture.Apply();
			grab = false;
			StartCoroutine(waitalittlelonger());
		}
	}
	
	void completionHandler( string error, object result )
	{
		EtceteraAndroid.hideProgressDialog();
		// The progress dialog closes on both outcomes; a non-null error gives the failure toast,
		// otherwise the result is logged and success shown.
		if( error != null )
		{
			Debug.LogError( error );
			EtceteraAndroid.showToast("Fehlgeschlagen", true);
		}
		else
		{
			Prime31.Utils.logObject( result );
			
			EtceteraAndroid.showToast("Erfolgreich", true);
		}
	}
	 IEnumerator waitAndPostImage(){
		yield return new WaitForSeconds(3);
		Facebook.instance.postImage(bytes,"Sharky AR App",completionHandler);
	}
	
}
