/*
 * Shows a "scan the next page" prompt while setGUI(true) is in effect and GUINoTracking's info
 * panel is closed; a tap clears it, and hideGUI is then called on every GUI event.
 */
using UnityEngine;

public class GUINoTarget : MonoBehaviour {
	private bool showGUI;
	public GameObject arCamera;
	// Use this for initialization
	void Start () {
		arCamera = GameObject.Find("ARCamera");	
	
	}
	void Update(){
	}
	void OnGUI(){
		if(!arCamera.GetComponent<GUINoTracking>().showInfo){
			if(showGUI){
				RahmenUndText.Instance.showGUI("Bitte scanne\ndie nächste Seite!","Weiter");
				if(Input.touches.Length>0){
					if(Input.touches[0].phase == TouchPhase.Began){
						showGUI = false;
					}
				}
			}else if(!showGUI){
				RahmenUndText.Instance.hideGUI();
			}
		}
	}
	
	public void setGUI(bool tmp){
		showGUI = tmp;
	}
}
