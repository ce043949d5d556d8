/*
 * Runs a drop-zone trigger for a collecting game. Each object whose name contains Cube that enters
 * is hidden and has its colliders disabled, and the running count of such entries reveals the
 * matching platzhalter slot with a click sound. The fifth entry sets finishGame. DefaultHandler
 * calls initPositions at Start to snapshot the muenzen local positions and calls resetScene on
 * tracking loss, which restores those positions and shows their renderers and colliders again.
 */
using UnityEngine;

public class DestroyCollision : MonoBehaviour
{
		/// <summary>
		/// Number of Cube entries since the last resetNumCols; picks which platzhalter slot
		/// appears.
		/// </summary>
		int numcollisions;
		public GameObject[] platzhalter;
		public GameObject[] muenzen;
		/// <summary>
		/// Snapshot of muenzen local positions, index-aligned with muenzen. resetPositions reads
		/// it, so initPositions must have run first.
		/// </summary>
		Vector3[] initpositions;
		public bool finishGame;
		GameObject t;
		public AudioClip click;

		/// <summary>
		/// Vector3 is a value type, so the snapshot keeps these positions even after the coins are
		/// moved.
		/// </summary>
		public void initPositions() {
				initpositions = new Vector3[muenzen.Length];
				for (int i = 0; i < muenzen.Length; i++) {
						initpositions [i] = new Vector3 (muenzen [i].transform.localPosition.x, muenzen [i].transform.localPosition.y, muenzen [i].transform.localPosition.z);
				}
		}

		public void resetPositions() {
				finishGame = false;

				for (int i = 0; i < muenzen.Length; i++) {
						muenzen [i].transform.localPosition = initpositions [i];
						Renderer[] comp = muenzen [i].GetComponentsInChildren<Renderer> ();
						foreach (Renderer rend in comp)
								rend.enabled = true;
						Collider[] compC = muenzen [i].GetComponentsInChildren<Collider> ();
						foreach (Collider coll in compC)
								coll.enabled = true;
				}
		}

		void OnCollisionEnter(Collision collision)
		{
		}

		public int getNumcols() {
				return numcollisions;
		}

		public void resetNumCols() {
				numcollisions = 0;
		}

		public void resetScene() {
				Debug.Log("Resetting the whole scene");
				// Positions are restored before the new snapshot is taken, so the new snapshot
				// equals the old one and the starting layout stays stable across resets.
				resetPositions ();
				initPositions ();
				resetNumCols();
				hidePlatzhalterObjects ();
		}

		void OnTriggerEnter (Collider other) {

			if (other.name.Contains("Cube")) {

					// All colliders on the entering Cube are disabled just below, so the same Cube
					// cannot raise this count twice.
					numcollisions++;

					Renderer[] component = other.gameObject.GetComponentsInChildren<Renderer>();
					other.gameObject.collider.enabled=false;
					Collider[] componentBollider = other.gameObject.GetComponentsInChildren<Collider>();
					foreach (Collider collider in componentBollider) {
						collider.enabled=false;
					}

					foreach(Renderer comp in component) {
						comp.enabled=false;
					}

					// Example: the third Cube entering makes numcollisions 3, plays click and
					// shows platzhalter[2]. Entries past 5 still hide the Cube but reveal nothing.
					if(numcollisions == 1) {
							audio.PlayOneShot(click);
							t=platzhalter[0];
							Renderer[] components = t.gameObject.GetComponentsInChildren<Renderer>();
							foreach(Renderer renderer in components) {
									renderer.enabled=true;
							}
					}
					if(numcollisions == 2) {
							audio.PlayOneShot(click);
							t=platzhalter[1];
							Renderer[] components = t.gameObject.GetComponentsInChildren<Renderer>();
						foreach(Renderer renderer in components) {
							renderer.enabled=true;
						}
					}
					if(numcollisions == 3) {
							audio.PlayOneShot(click);
							t=platzhalter[2];
							Renderer[] components = t.gameObject.GetComponentsInChildren<Renderer>();
						foreach(Renderer renderer in components) {
							renderer.enabled=true;
						}
					}
					if(numcollisions == 4) {
							audio.PlayOneShot(click);
							t=platzhalter[3];
							Renderer[] components = t.gameObject.GetComponentsInChildren<Renderer>();
						foreach(Renderer renderer in components) {
							renderer.enabled=true;
						}
					}
					if(numcollisions == 5) {
							audio.PlayOneShot(click);
							t=platzhalter[4];
							Renderer[] components = t.gameObject.GetComponentsInChildren<Renderer>();
						foreach(Renderer renderer in components) {
							renderer.enabled=true;
						}
							// finishGame stays true until resetPositions clears it.
							finishGame=true;
					}
			}
		}

		public void hidePlatzhalterObjects() {
				Debug.Log("resetting platzhalter objects");

				resetPositions();

				// Finds the scene objects named Platzhalter1 to Platzhalter3 by name rather than
				// through the platzhalter array; GameObject.Find returns only active objects.
				for(int i=1;i <=3; i++) {

						GameObject go=GameObject.Find("Platzhalter"+i).transform.gameObject;
						Renderer[] components = go.GetComponentsInChildren<Renderer>();
						foreach(Renderer comp in components) {
								comp.enabled=false;
						}
				}
		}
}
