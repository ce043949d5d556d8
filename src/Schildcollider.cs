using UnityEngine;

public class Schildcollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		//obtain the other collider that you triggered
		Debug.Log ("OnTriggerEnter: " + other.gameObject.name + " " + gameObject.name);

		Debug.Log ("GameObj: " + gameObject.transform.parent.gameObject);

		// Hands both objects to DragSchilder on the parent. This needs a parent that has that
		// component.
		gameObject.transform.parent.gameObject.GetComponent<DragSchilder> ().gO1 = other.gameObject;
		gameObject.transform.parent.gameObject.GetComponent<DragSchilder> ().gO2 = gameObject;
		gameObject.transform.parent.gameObject.GetComponent<DragSchilder> ().collided = true;

	}
}
