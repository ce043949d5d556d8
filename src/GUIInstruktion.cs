/*
 * Shows the scan instruction panel through RahmenUndText while GUIshow and startgui are set and
 * GUINoTracking's info panel is closed. A first tap or the 7 s timer clears startgui;
 * resetCoroutine re-arms it.
 */
using UnityEngine;
using System.Collections;

public class GUIInstruktion : MonoBehaviour {

	public bool startgui;
	public GUISkin noneskin;
	public bool GUIshow = true;
	void OnGUI(){
		if(GUIshow && !GetComponent<GUINoTracking>().showInfo && startgui){
			StartCoroutine(waitAndSetBool());
			RahmenUndText.Instance.showGUI("Scanne eine Komplette \n Seite und halte dein \n Smartphone ruhig, bis \n eine Seite erkannt wurde. \n Vergiss nicht den \n Ton einzuschalten","Weiter");
			if(Input.touches.Length > 0){
				if(Input.touches[0].phase == TouchPhase.Began){
					RahmenUndText.Instance.hideGUI();
					startgui = false;
				}
			}
		}
	}
	IEnumerator waitAndSetBool(){
		yield return new WaitForSeconds(7);
		startgui = false;
	}
	IEnumerator waitAndSetSecondBool(){
		yield return new WaitForSeconds(10);
		startgui = false;
	}
	public void resetCoroutine(){
		// Stopping pending timers first keeps an older 7 s wait from clearing the freshly set
		// startgui.
		StopAllCoroutines();
		startgui = true;
	}
}
