/*
 * OnClick loads the level named in levelName through Application.LoadLevel.
 */
using UnityEngine;

public class LoadLevelProgressbar : MonoBehaviour {

	public string levelName;

	public void OnClick(){
		Application.LoadLevel(levelName);
	}
}
