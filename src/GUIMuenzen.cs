/*
 * Drives the coin game panels while tracked and GUINoTracking's info panel is closed. The intro
 * panel closes on the first tap. While a child DestroyCollision reports finishGame, a success
 * panel is shown, and a tap restarts the game through a child DefaultHandler.
 */
using UnityEngine;
using System.Collections;

public class GUIMuenzen : MonoBehaviour {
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
				RahmenUndText.Instance.showGUI("Gib Acht auf\n das Silber!\n Ziehe die\n Münzen mit dem\n Finger in die\n Schatztruhe.","Jetzt starten");
				if(Input.touches.Length > 0){
					if(Input.touches[0].phase == TouchPhase.Began){
						startgui = false;
					}
				}
			}else if(!startgui){
				RahmenUndText.Instance.hideGUI();
			}
			// This polls the first child DestroyCollision each GUI event, so one must exist under
			// this object while tracked.
			if(gameObject.GetComponentInChildren<DestroyCollision>().finishGame){
				RahmenUndText.Instance.showGUI("Klasse! \n Du hast alle\n Münzen \neingesammelt.","Nochmal");
				if(Input.touches.Length > 0){
					if(Input.touches[0].phase == TouchPhase.Began){
						// Calling lost and then found in that order resets the child content to
						// its shown state without waiting for a camera tracking event.
						gameObject.GetComponentInChildren<DefaultHandler>().OnTrackingLost();
						gameObject.GetComponentInChildren<DefaultHandler>().OnTrackingFound();
					}
				}
			}else if(!gameObject.GetComponentInChildren<DestroyCollision>().finishGame){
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
