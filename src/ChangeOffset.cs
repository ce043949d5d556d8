using UnityEngine;

public class ChangeOffset : MonoBehaviour {

	public float scrollSpeed = 0.05f;
	private bool isTracked;
	private float offset;

	// Update is called once per frame
	void Update () {
		//Wasser fließen lassen, solange die Seite erkannt ist
		if(isTracked){
			offset += Time.deltaTime * scrollSpeed;
			renderer.material.mainTextureOffset = new Vector2(offset, 0);
		}
	}

	public void setTracked(bool tracked){
		isTracked = tracked;
	}
}
