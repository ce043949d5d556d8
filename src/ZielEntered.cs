/*
 * Any collider entering this trigger sets finishGame on the first Segeln found under this object's
 * parent, including the parent itself.
 */
using UnityEngine;

public class ZielEntered : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){
		Debug.Log("Ziel-Zone entered!");
		Debug.Log("Name des GO "+ gameObject.transform.parent.gameObject.name);
		gameObject.transform.parent.gameObject.transform.GetComponentInChildren<Segeln>().finishGame = true;
	}
}
