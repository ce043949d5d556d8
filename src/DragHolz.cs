/*
 * Drags planks by touch across the plane through this object whose normal is its up axis. A touch
 * that hits any collider picks it and plays a click. Planks containing Kaputt can always move,
 * while planks containing neu move only once Destroyfeuerholz reports seven cleared. A particle
 * effect starts on the pick, and both effects stop when the touch ends.
 */
using UnityEngine;

public class DragHolz : MonoBehaviour
{
		//Speicher für den Namen des Objektes
		GameObject obj;

		Transform pickedObject;

		// remember position in between touches
		Vector3 lastPlanePoint;

		public AudioClip click;

		public bool collectDamagedPlanks=true;


		// Use this for initialization
		void Start ()
		{
		collectDamagedPlanks = true;
		}

		// Update is called once per frame
		void Update ()
		{
				// Bildebene senkrecht zur Karte
				Plane objectPlane = new Plane (transform.up, transform.position);

				foreach (Touch touch in Input.touches) {
						// Berührungsstrahl ermitteln
						Ray mRay = Camera.main.ScreenPointToRay (touch.position);
						// Bildebene schneiden
						float rayDistance;
						// Projects the touch onto the plane. The change in this point between
						// frames is what moves the plank, so it keeps its offset from the finger.
						objectPlane.Raycast (mRay, out rayDistance);
						// Berührungspunkt ermitteln
						Vector3 mousePosition = mRay.GetPoint (rayDistance);

						// Touch started
						if (touch.phase == TouchPhase.Began) {
								RaycastHit hit = new RaycastHit ();
								if (Physics.Raycast (mRay, out hit, 1000.0f)) {
									audio.PlayOneShot(click);
										// Any hit is picked, even objects that are not planks;
										// only the Moved branch filters by the name Brett.
										pickedObject = hit.transform;

										//Skript erst aktivieren wenn alle kaputten Boards ausgeblendet sind.

										if (pickedObject != null && pickedObject.name.Contains ("Kaputt")) {
												gameObject.transform.FindChild ("PartikeleffektHaufen").transform.particleSystem.Play ();
										} else if (pickedObject.name.Contains ("neu") && gameObject.GetComponentInChildren<Destroyfeuerholz> ().getnumcollisions () >= 7) {
												gameObject.transform.FindChild ("PartikeleffektHaus").transform.particleSystem.Play ();
										}
										lastPlanePoint = mousePosition;
								} else {
										pickedObject = null;
								}

						} else if (touch.phase == TouchPhase.Moved) {
								//Skript erst aktivieren wenn alle kaputten Boards ausgeblendet sind.
								if (pickedObject != null && pickedObject.name.Contains("Brett")) {
									if (pickedObject.name.Contains ("Kaputt")) {
										// Example: if the plane point moves from (0,0,0) to
										// (0.1,0,0.2), the plank shifts by (0.1,0,0.2) in world
										// space.
										Vector3 vec = pickedObject.position + mousePosition - lastPlanePoint;
										pickedObject.position = vec;
										lastPlanePoint = mousePosition;
									} else if (pickedObject.name.Contains ("neu") && gameObject.GetComponentInChildren<Destroyfeuerholz> ().getnumcollisions () >= 7) {
										Vector3 vec = pickedObject.position + mousePosition - lastPlanePoint;
										pickedObject.position = vec;
										lastPlanePoint = mousePosition;
									}

								}
						} else if (touch.phase == TouchPhase.Ended) {
								// Both effects are stopped on every touch end, whichever one was
								// started.
								gameObject.transform.FindChild ("PartikeleffektHaufen").transform.particleSystem.Stop ();
								gameObject.transform.FindChild ("PartikeleffektHaus").transform.particleSystem.Stop ();
								pickedObject = null;
						}
				}

		}
}
