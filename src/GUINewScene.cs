/*
 * Once setGUI(true) has been called and GUINoTracking's info panel is closed, calls OnClick on the
 * LoadLevelProgressbar of the object named NewSceneObject; loadScene latches, so this happens only
 * once.
 */
using UnityEngine;

public class GUINewScene : MonoBehaviour {
	private bool showGUI;
	public GameObject arCamera;
	public string NewSceneObject;
	private bool loadScene;
	// Use this for initialization
	void Start () {
		arCamera = GameObject.Find("ARCamera");	
	
	}
	void Update(){
	}
	void OnGUI(){
		if(!arCamera.GetComponent<GUINoTracking>().showInfo && !loadScene){

			if(showGUI){
				GameObject.Find(NewSceneObject).GetComponent<LoadLevelProgressbar>().OnClick();
				loadScene = true;
			}else if(!showGUI){
				RahmenUndText.Instance.hideGUI();
			}
		}
	}
	
	public void setGUI(bool tmp){
		showGUI = tmp;
	}
}
