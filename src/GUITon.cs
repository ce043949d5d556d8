/*
 * Draws the on-screen prompts for one tracked object through the RahmenUndText singleton in OnGUI,
 * and only while isTracked is true and the GUINoTracking component on ARCamera is not showing its
 * info. The start text is chosen by this GameObject's name; a touch dismisses it. The finish text
 * stays until a touch arrives after canTouch has been set by waitToEnableTouch. Other code sets
 * the flags through startGUI.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;

public class GUITon : MonoBehaviour {

		public bool startgui;
		public GameObject arCamera;
		public bool finishGame;
		public bool canTouch;
		public bool isTracked;

		void Start () {
			// OnGUI reads a component from this object, so a GameObject named ARCamera must exist
			// when Start runs.
			arCamera = GameObject.Find ("ARCamera");
		}

		void OnGUI(){
			if(isTracked && !arCamera.GetComponent<GUINoTracking>().showInfo){
				if(startgui == true){
					if (gameObject.name.Equals ("Schreien")){
						RahmenUndText.Instance.showGUI ("Bjarni und\nLeif geraten\nin einen Streit.\nKlicke auf\ndie Brüder\nund beobachte\neinen handfesten\nWikingerstreit!","Jetzt starten");
					}
					else if(gameObject.name.Equals ("GeraeuscheEinsTeil1")||gameObject.name.Equals ("GeraeuscheEinsTeil2")){
						RahmenUndText.Instance.showGUI ("Finde die\n versteckten \n Geräusche!\nHalte dafür die\nKamera erst auf\ndie rechte und\ndann auf die\nlinke Buch-\nseite.","Jetzt suchen");
					}
					else if(gameObject.name.Equals ("GeraeuscheZwei")){
						RahmenUndText.Instance.showGUI ("Vorsicht\nWaldtrolle!\nKlicke auf Sigurd,\nMichi & Co.\nund höre zu,\nwie sie\nOlofs böse\nWikinger-\nmannschaft\nvertreiben. Aber\nnicht selber\nerschrecken!","Jetzt starten");
					}
					// Only the first touch, and only in its Began phase, counts, so a held finger
					// does not fire again on later frames.
					if(Input.touches.Length>0 && Input.touches[0].phase ==TouchPhase.Began){
						startgui = false;

						if (gameObject.name.Equals ("Schreien")) {
							StartCoroutine (gameObject.GetComponent<AnschreienLuB> ().waitToEnableTouch ());
						}
					}
				}
				else if(!startgui){
					RahmenUndText.Instance.hideGUI();
				}

				if(finishGame){
					RahmenUndText.Instance.showGUI ("Das hast\ndu toll\ngemacht!\nZusammen mit\nSigurd, Michi\n& Co. hast\ndu die böse\nWikinger-\nmannschaft\nvertrieben","Nochmal");

					// The touch is ignored until canTouch is true, which waitToEnableTouch sets
					// two seconds after it is started.
					if(Input.touches.Length>0 && Input.touches[0].phase ==TouchPhase.Began && canTouch){
						finishGame = false;
					}
				}else if(!finishGame){
					RahmenUndText.Instance.hideGUI();
				}
			}
		}
	
		public IEnumerator waitToEnableTouch(){
			yield return new WaitForSeconds(2);
			canTouch = true;
		}
	
		IEnumerator waitAndSetBool(){
			yield return new WaitForSeconds(10);
			startgui = false;
		}

		/// <summary>
		/// start shows the start prompt; track must also be true or OnGUI draws nothing.
		/// </summary>
		public void startGUI(bool start, bool track){
			startgui = start;
			isTracked = track;
		}


}
