/*
 * Rotates this object with a one-finger drag. A touch that begins on the object, as found by a
 * raycast from the main camera, enables rotation; moves then rotate the object, and ending the
 * touch stops it.
 */
using UnityEngine;

public class RotateSchiff : MonoBehaviour { 
	private bool canRotate = false;
	private Transform cachedTransform;
	private float speed = 0.5f;

	// Use this for initialization
	void Start () { 
		cachedTransform = transform; 
	} 
	
	// Update is called once per frame
	void Update () { 
		if (Input.touchCount == 1) { 
			Touch touch = Input.GetTouch (0); 
		
			switch (Input.GetTouch (0).phase) { 
			case TouchPhase.Began: 
				if (VerifyTouch (touch)) 
					canRotate = true; 
				break; 
		
			case TouchPhase.Moved: 
				if (canRotate) 
					rotateObject (touch); 
				break; 

			case TouchPhase.Ended: 
				canRotate = false; 
				break; 
			} 
		} 
	} 
	
	private bool VerifyTouch(Touch touch) { 
		Ray ray = Camera.main.ScreenPointToRay(touch.position); 
		// Adds a BoxCollider when there is none so the raycast can hit this object.
		if (collider == null) 
			gameObject.AddComponent(typeof(BoxCollider)); 
		
		RaycastHit hit; 
		if (Physics.Raycast (ray, out hit) && hit.collider.gameObject == gameObject)
			return true; 
		else 
			return false; 

	} 

	private void rotateObject(Touch touch) 
	{ 

		// Vertical drag turns the object about world X and horizontal drag about world Y; a delta
		// of (10,4) gives (4,10,0)*0.5 = (2,5,0) degrees.
		cachedTransform.Rotate (new Vector3 (touch.deltaPosition.y, touch.deltaPosition.x, 0) * speed, Space.World); 
	}
} 
