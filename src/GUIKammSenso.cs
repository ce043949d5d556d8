/*
 * Shows the comb game intro panel while startGUI has marked the target as tracked and
 * GUINoTracking's info panel is closed. The first tap clears startgui and starts
 * TouchtoPlaySounds.waitToEnableTouch(1) on this object. After that, hideGUI runs every frame
 * while tracked.
 */
using UnityEngine;
using System.Collections;

public class GUIKammSenso : MonoBehaviour {
	public Texture2D rahmen;
	public Font myfont;
	public bool startgui;
	public GameObject arCamera;
	private bool isTracked;
	// Use this for initialization
	void Start () {
		arCamera = GameObject.Find("ARCamera");	
	}
	
	void OnGUI(){
		if(isTracked && !arCamera.GetComponent<GUINoTracking>().showInfo){
			if(startgui){
				RahmenUndText.Instance.showGUI("Klicke auf \ndie Kämme\nund spiele eine\n schaurige Melodie.","Jetzt starten");
				if(Input.touches.Length > 0){
					if(Input.touches[0].phase == TouchPhase.Began){
						// The same tap that closes the panel starts the touch enable timer, which
						// TouchtoPlaySounds must provide on this same object.
						StartCoroutine(gameObject.GetComponent<TouchtoPlaySounds>().waitToEnableTouch(1));
						startgui = false;
					}
				}
			}else if(!startgui){
				RahmenUndText.Instance.hideGUI();
			}
		}
	}
	IEnumerator waitAndSetBool(){
		yield return new WaitForSeconds(10);
		startgui = false;
	}
	public void startGUI(bool start, bool track){
		startgui = start;
		isTracked = track;
	}


}
