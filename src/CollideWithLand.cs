/*
 * When anything enters this object's trigger, sets resetGame and clears canTouch on the Segeln
 * component found under this object's grandparent.
 */
using UnityEngine;

public class CollideWithLand : MonoBehaviour {
	
	public Vector3 startPos;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter (Collider col){

		//wenn boot mit der Insel kollidiert, spiel resetten
		gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.GetComponentInChildren<Segeln>().resetGame=true;
		gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.GetComponentInChildren<Segeln>().canTouch=false;
	}
}
