/*
 * Counts broken planks cleared into a trigger and shows one firewood model per plank. Any collider
 * whose name contains Kaputt is hidden and disabled on entry, and a running count n reveals
 * feuerholz[n-1] for n from 1 to 7. DefaultHandler snapshots brokenplanks with initPositions each
 * time the Hausreperatur target is found and calls resetPositions when it is lost. DragHolz reads
 * getnumcollisions and allows new planks to move only once seven have been cleared.
 */
using UnityEngine;

public class Destroyfeuerholz : MonoBehaviour
{

	public GameObject[] brokenplanks;
	public GameObject[] feuerholz;
	/// <summary>
	/// Index-aligned snapshot of brokenplanks local positions; null until initPositions runs.
	/// </summary>
	Vector3[] initpositions;
	int numcollisions;
	GameObject t;
	// Use this for initialization
	void Start () {
		numcollisions = 0;
	}

	public int getnumcollisions() {
		Debug.Log ("Returning numcollisions: " + numcollisions);
		return numcollisions;
	}

	//Feuerholzmodelle ausblenden
	public void hidefeuerholz() {
		foreach(GameObject feuer in feuerholz) {
			foreach(Renderer comp in feuer.GetComponentsInChildren<Renderer>())
				comp.enabled=false;
		}
	}

	public void resetPositions() {
		hidefeuerholz ();
		// Zeroing the count also locks the new planks in DragHolz again, since they need at least
		// 7.
		numcollisions = 0;
		
		for (int i = 0; i < brokenplanks.Length; i++) {
			// Skipped when there is no snapshot or the array length has changed since it was
			// taken. A reset before the first find therefore only hides the firewood and zeroes
			// the count.
			if(initpositions!=null && initpositions.Length==brokenplanks.Length) {
				brokenplanks[i].transform.localPosition = initpositions[i];
				Renderer[] comp=brokenplanks[i].GetComponentsInChildren<Renderer>();
				foreach(Renderer rend in comp)
					rend.enabled=true;
				Collider[] compC=brokenplanks[i].GetComponentsInChildren<Collider>();
				foreach(Collider coll in compC)
					coll.enabled=true;
			}
		}
		
	}

	public void initPositions() {
		Debug.Log ("Initialising positions");
		initpositions = new Vector3[brokenplanks.Length];
		for (int i = 0; i < brokenplanks.Length; i++) {
			initpositions [i] = new Vector3 (brokenplanks[i].transform.localPosition.x, brokenplanks[i].transform.localPosition.y, brokenplanks[i].transform.localPosition.z);
		}
	}
	
	void OnTriggerEnter (Collider other) {
		
		if (other.name.Contains("Kaputt")) 
		{
			// Each plank counts once, because all of its colliders are turned off right after.
			numcollisions++;
			Debug.Log ("Holz weggeraeumt: "+numcollisions);
			
			Renderer[] component = other.gameObject.GetComponentsInChildren<Renderer>();
			other.gameObject.collider.enabled=false;
			Collider[] componentBollider = other.gameObject.GetComponentsInChildren<Collider>();
			foreach (Collider collider in componentBollider) {
				collider.enabled=false;
			}
			
			foreach(Renderer comp in component) {
				comp.enabled=false;
			}
			
			// Example: the fourth Kaputt entry makes numcollisions 4 and shows feuerholz[3]. The
			// seventh plank needs feuerholz to hold at least seven entries.
			if(numcollisions == 1) {
				t=feuerholz[0];
				Renderer[] components = t.gameObject.GetComponentsInChildren<Renderer>();
				foreach(Renderer renderer in components) {
					renderer.enabled=true;
				}
			}
			if(numcollisions == 2) {
				t=feuerholz[1];
				Renderer[] components = t.gameObject.GetComponentsInChildren<Renderer>();
				foreach(Renderer renderer in components) {
					renderer.enabled=true;
				}
			}
			if(numcollisions == 3) {
				t=feuerholz[2];
				Renderer[] components = t.gameObject.GetComponentsInChildren<Renderer>();
				foreach(Renderer renderer in components) {
					renderer.enabled=true;
				}
			}
			if(numcollisions == 4) {
				t=feuerholz[3];
				Renderer[] components = t.gameObject.GetComponentsInChildren<Renderer>();
				foreach(Renderer renderer in components) {
					renderer.enabled=true;
				}
			}
			if(numcollisions == 5) {
				t=feuerholz[4];
				Renderer[] components = t.gameObject.GetComponentsInChildren<Renderer>();
				foreach(Renderer renderer in components) {
					renderer.enabled=true;
				}
			}
			if(numcollisions == 6) {
				t=feuerholz[5];
				Renderer[] components = t.gameObject.GetComponentsInChildren<Renderer>();
				foreach(Renderer renderer in components) {
					renderer.enabled=true;
				}
			}
			if(numcollisions == 7) {
				t=feuerholz[6];
				Renderer[] components = t.gameObject.GetComponentsInChildren<Renderer>();
				foreach(Renderer renderer in components) {
					renderer.enabled=true;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
