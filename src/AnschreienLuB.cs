/*
 * Each frame, for every touch that begins while canTouch is true, casts a ray from the main camera
 * and, if it hits an object whose name contains Leif or Bjarni, plays that object's Animation and
 * AudioSource.
 */
using UnityEngine;
using System.Collections;

public class AnschreienLuB : MonoBehaviour {

	public bool canTouch;

	// Update is called once per frame
	void Update () {
		foreach (Touch touch in Input.touches) {
			if(touch.phase == TouchPhase.Began && canTouch){
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit)){
					if(hit.transform.gameObject.name.Contains("Leif") || hit.transform.gameObject.name.Contains("Bjarni")){
						Debug.Log("Bruder Touched");
						hit.transform.gameObject.animation.Play();
						hit.transform.gameObject.audio.Play();
					}
				}
			}
		}
	}

	public IEnumerator waitToEnableTouch(){
		yield return new WaitForSeconds(1);
		canTouch = true;
	}
}
