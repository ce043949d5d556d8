/*
 * Drags objects whose name contains Cube by touch, across the plane through this object with its
 * up axis as normal. A touch begin raycasts up to 1000 units to pick any collider. Each move adds
 * the change in plane point since the last frame, and touch end drops the pick. DefaultHandler
 * disables this script when tracking is lost.
 */
using UnityEngine;

public class DragMe : MonoBehaviour {
	//Speicher für den Namen des Objektes
	GameObject obj;

	private Transform pickedObject;
	
	// remember position in between touches
	Vector3 lastPlanePoint;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		// Bildebene senkrecht zur Karte
		Plane objectPlane = new Plane(transform.up, transform.position);
		
		foreach (Touch touch in Input.touches) 
		{
			// Berührungsstrahl ermitteln
			Ray mRay = Camera.main.ScreenPointToRay(touch.position);
			// Bildebene schneiden
			float rayDistance;
			objectPlane.Raycast(mRay, out rayDistance);
			// Berührungspunkt ermitteln
			Vector3 mousePosition = mRay.GetPoint(rayDistance);
			
			// Touch started
			if(touch.phase == TouchPhase.Began) 
			{
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(mRay, out hit, 1000.0f))
				{
					// lastPlanePoint is set only on a hit, so a drag always starts from the
					// touch-down point.
					pickedObject = hit.transform;
					lastPlanePoint = mousePosition;
				}
				else
				{
					pickedObject = null;
				}
			}
			else if(touch.phase == TouchPhase.Moved)
			{

				// Touch moved
				
				if(pickedObject != null && pickedObject.name.Contains("Cube"))
				{
					// picked Card ist ein Cube -> verschieben
					Vector3 vec = pickedObject.position + mousePosition - lastPlanePoint;
					pickedObject.position = vec;
					lastPlanePoint = mousePosition;
				}
			}
			else if(touch.phase == TouchPhase.Ended) 
			{
				// Touch ended
				
				pickedObject = null;
			}
		}
	}

}
