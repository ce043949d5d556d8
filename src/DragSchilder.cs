/*
 * Runs a sorting game. Objects whose names contain Object are dragged by touch, and on release the
 * result depends on the public fields collided, gO1 and gO2. Equal names hide gO1, count a hit and
 * reveal gO2; different names set gameOver on GUISchilderSortieren. Seven hits lock input and set
 * finishGame. resetPositions restores the shields from the snapshot taken by initPositions.
 */
using UnityEngine;

public class DragSchilder : MonoBehaviour
{
		//Speicher für den Namen des Objektes
		GameObject obj;
		
		Transform pickedObject;
		
		// remember position in between touches
		Vector3 lastPlanePoint;

		public AudioClip click;
		public AudioClip drop;

		public int numCol;
		public bool finishGame;
		public GameObject[] shieldlist;

		Vector3[] initpositions;
		int numcollisions;

		public GameObject[] platzhalterschilde;

		public bool wrongplace;

		/// <summary>
		/// All touch handling is gated on this flag. Start does not set it, and it is cleared once
		/// numCol reaches 7.
		/// </summary>
		public bool canTouch;

		public bool collided;

		public GameObject gO1;
		public GameObject gO2;

		public void setNumCol() {
			numCol++;
		}

		public void hidePlatzhalter (){
			foreach (GameObject g in platzhalterschilde) {
				g.renderer.enabled=false;
			}
		}

		/// <summary>
		/// Hides the placeholders first, then zeroes numCol and clears finishGame. Shields are
		/// restored only when a snapshot matching shieldlist's length exists.
		/// </summary>
		public void resetPositions (){

			hidePlatzhalter ();

			finishGame = false;
			numCol = 0;

			for (int i = 0; i < shieldlist.Length; i++) {
				if(initpositions!=null && initpositions.Length==shieldlist.Length) {
					shieldlist[i].transform.localPosition = initpositions[i];
					Renderer[] comp=shieldlist[i].GetComponentsInChildren<Renderer>();
					foreach(Renderer rend in comp)
						rend.enabled=true;
					Collider[] compC=shieldlist[i].GetComponentsInChildren<Collider>();
					foreach(Collider coll in compC)
						coll.enabled=true;
				}
			}

		}

		public void initPositions() {
				Debug.Log ("Initialising positions");
				initpositions = new Vector3[shieldlist.Length];
				for (int i = 0; i < shieldlist.Length; i++) {
						initpositions [i] = new Vector3 (shieldlist[i].transform.localPosition.x, shieldlist[i].transform.localPosition.y, shieldlist[i].transform.localPosition.z);
				}
		}
		// Use this for initialization
		void Start ()
		{
			numCol = 0;
			finishGame = false;
			wrongplace = false;

			// Empty GameObjects give the name comparison on touch end non-null operands before any
			// real pair is assigned.
			gO1 = new GameObject ();
			gO2 = new GameObject ();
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
						objectPlane.Raycast (mRay, out rayDistance);
						// Berührungspunkt ermitteln
						Vector3 mousePosition = mRay.GetPoint (rayDistance);
						

						if(canTouch) {
							
								// Touch started
								if (touch.phase == TouchPhase.Began) {
										RaycastHit hit = new RaycastHit ();
										if (Physics.Raycast (mRay, out hit, 1000.0f)) {
												audio.PlayOneShot(click);
											pickedObject = hit.transform;
											
											lastPlanePoint = mousePosition;
										} else {
												pickedObject = null;
										}
								} else if (touch.phase == TouchPhase.Moved) {
										// Touch moved
										
							if (pickedObject != null && pickedObject.name.Contains ("Object")) {
													Vector3 vec = pickedObject.position + mousePosition - lastPlanePoint;
													pickedObject.position = vec;
													lastPlanePoint = mousePosition;
											}
								} else if (touch.phase == TouchPhase.Ended) {
									// Touch ended
										
										Debug.Log ("Touch Ended!");

										// Only a release made while collided is set gets scored;
										// clearing it afterwards means one contact scores once.
										if(collided) {

											audio.PlayOneShot(drop);

											Debug.Log("GameObjects: " + gO1.name.ToString() +" " + gO2.name.ToString());

											// The result is decided by names alone: gO1 and gO2
											// both named X count as a correct placement.
											if(gO1.name.ToString().Equals(gO2.name.ToString())) {

												Debug.Log("EQUALS!");

												//Platzhalternummer inkrementieren
												
												//Richtigen Schilt "verschwinden" lassen
												gO1.renderer.enabled=false;
												// With its collider off, the placed shield cannot be
												// scored again.
												gO1.gameObject.collider.enabled=false;

												setNumCol();
												// Shows every renderer under gO2, including those of
												// its children.
												foreach(Renderer r in gO2.GetComponentsInChildren<Renderer>()) {
													r.enabled=true;
												}
											} else if(!gO1.name.ToString().Equals(gO2.name.ToString())){

												Debug.Log("NICHT EQUALS!");

												gameObject.GetComponent<GUISchilderSortieren>().gameOver=true;
										}
											collided=false;
										}

										pickedObject = null;
								}
						}

					// Checked for every touch each frame, not only on release, so input stops as
					// soon as the seventh hit lands.
					if(numCol==7){
						canTouch=false;
						finishGame=true;
					}
		
				}

		}

}
