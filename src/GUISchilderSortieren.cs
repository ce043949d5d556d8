/*
 * Shows instruction and feedback panels through RahmenUndText, but only while isTracked is set and
 * the ARCamera's GUINoTracking is not showing its info. A first touch on the intro panel hides it,
 * and one second later the child DragSchilder accepts touches again. On the object named
 * SchildeSortieren, a finished game or a gameOver flag shows a panel whose "Nochmal" tap resets
 * the child's shield positions.
 */
using UnityEngine;
using System.Collections;

public class GUISchilderSortieren : MonoBehaviour {
	public bool startgui;
	public GameObject arCamera;
	public bool gameOver;
	/// <summary>
	/// Starts false and changes only through startGUI, so OnGUI draws nothing until startGUI passes
	/// true for track.
	/// </summary>
	private bool isTracked;
	// Use this for initialization
	void Start () {
		// Found by name, so the GUINoTracking check in OnGUI needs a scene object named exactly
		// ARCamera.
		arCamera = GameObject.Find("ARCamera");	
	}
	
	void OnGUI(){
		if(isTracked && !arCamera.GetComponent<GUINoTracking>().showInfo){
			if(startgui){
				RahmenUndText.Instance.showGUI("Ordne \ndie Schilde\n einander zu,\nindem du sie\nmit dem Finger\nan die richtige\nStelle am\nSchiffsrand ziehst.","Jetzt zuordnen");
				if(Input.touches.Length > 0){
					if(Input.touches[0].phase == TouchPhase.Began){
						startgui = false;
						StartCoroutine(waitCanTouch(true));
					}
				}
			}else if(!startgui){
				RahmenUndText.Instance.hideGUI();
			}
			if(gameObject.GetComponentInChildren<DragSchilder>().finishGame == true && gameObject.name.Equals("SchildeSortieren")){
				RahmenUndText.Instance.showGUI("Klasse! \n Du hast alle\n Schilde richtig \nplatziert.","Nochmal");
				if(Input.touches.Length > 0){
					if(Input.touches[0].phase == TouchPhase.Began){
						gameObject.GetComponentInChildren<DragSchilder>().resetPositions();
						RahmenUndText.Instance.hideGUI();
						gameObject.GetComponentInChildren<SchildeTrackableEventHandler>().OnTrackingLost();
						gameObject.GetComponentInChildren<SchildeTrackableEventHandler>().OnTrackingFound();
					}
				}
			}else if(gameObject.GetComponentInChildren<DragSchilder>().finishGame == false){
				RahmenUndText.Instance.hideGUI();
			}
			if(gameOver && gameObject.name.Equals("SchildeSortieren")){
				// Dragging stays blocked while the failure panel is up; after the retry tap,
				// waitCanTouch turns it back on one second later.
				gameObject.GetComponentInChildren<DragSchilder>().canTouch = false;
                RahmenUndText.Instance.showGUI("Das war\n leider falsch!\n  Versuche es\n  nochmal!", "Nochmal");
                if (Input.touches.Length > 0) {
                    if (Input.touches[0].phase == TouchPhase.Began) {
						gameObject.GetComponentInChildren<DragSchilder>().resetPositions();
						gameOver = false;
						StartCoroutine(waitCanTouch(true));
                    }
                }
            }else if(!gameOver){
                RahmenUndText.Instance.hideGUI();
            }
		}
	}
	IEnumerator waitAndSetBool(){
		yield return new WaitForSeconds(10);
		startgui = false;
	}
	IEnumerator waitCanTouch(bool b){
		yield return new WaitForSeconds(1);
		gameObject.GetComponentInChildren<DragSchilder>().canTouch = b;
	}
	public void startGUI(bool start, bool track){
		startgui = start;
		isTracked = track;
	}
}
