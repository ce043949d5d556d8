/*
 * Shows or hides the content attached to an image target as tracking of that target starts and
 * stops. Start registers the component as a trackable event handler and then forces the lost
 * state, so everything begins hidden. OnTrackableStateChanged sends DETECTED or TRACKED to
 * OnTrackingFound and every other status to OnTrackingLost. Two mini-games, chosen by the
 * GameObject's name, are gated by a check against PlayerPrefs: when the stored value is absent,
 * the KaufePaket screen on MasterSkript is shown instead of the content. Both paths toggle the
 * GUINoTracking and GUIInstruktion flags on the ARCamera object.
 */
using UnityEngine;
using System.Text;

public class DefaultHandler : MonoBehaviour,
ITrackableEventHandler
{
	private TrackableBehaviour mTrackableBehaviour;

	public GameObject arcamera;

	void Start()
	{
		// Found by name; the OnTrackingLost call at the end of Start dereferences it straight
		// away, so an ARCamera object must already be active in the scene.
		arcamera = GameObject.Find ("ARCamera");

		// Targets whose name contains Muenz snapshot the muenzen positions here. The
		// OnTrackingLost call below runs resetScene, which reads that snapshot, so this step must
		// come first.
		if(gameObject.name.Contains("Muenz"))
			gameObject.GetComponentInChildren<DestroyCollision>().initPositions();

		setQualityToIos();

		// is this trackable visible?
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		// Without a TrackableBehaviour no status changes ever arrive, but the forced lost state
		// below still hides the content.
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}
		
		// Forcing the lost state also turns on the no-tracking and instruction GUIs until the
		// target is first seen.
		OnTrackingLost();
	}

	public void OnTrackableStateChanged(
	                                    TrackableBehaviour.Status previousStatus,
	                                    TrackableBehaviour.Status newStatus)
	{
		// Only DETECTED and TRACKED count as visible; any other status hides the content.
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
		    newStatus == TrackableBehaviour.Status.TRACKED)
		{
			OnTrackingFound();
		}
		else
		{
			OnTrackingLost();
		}
	}

	private void setQualityToIos()
	{
	}

	//Aktion, wenn bei Kamera Objekte gefunden werden
	public void OnTrackingFound()
	{
		// Both overlays are hidden for every target, whether or not its package check passes.
		arcamera.GetComponent<GUINoTracking> ().GUIshow = false;
		arcamera.GetComponent<GUIInstruktion> ().GUIshow = false;

		// The stored PlayerPrefs string must equal Md5.Md5Sum of a fixed key. If it does not, only
		// the KaufePaket screen is shown with argument "1", and neither activation block below
		// runs, so the content stays hidden.
		if (!PlayerPrefs.GetString ("sharkyPaket1").Equals (Md5.Md5Sum("sharky@die_etagenpaket1")) && gameObject.name.Equals("Muenzensammeln"))
				GameObject.Find ("MasterSkript").GetComponent<KaufePaket> ().showScreen ("1");
		if (!PlayerPrefs.GetString ("sharkyPaket2").Equals (Md5.Md5Sum("sharky@die_etagenpaket2")) && gameObject.name.Equals("Hausreperatur"))
				GameObject.Find ("MasterSkript").GetComponent<KaufePaket> ().showScreen ("2");

		// Package 1 present and this is Muenzensammeln: starts looping audio at volume 0.3,
		// re-enables child scripts, renderers and colliders, then starts the GUIMuenzen display.
		if(PlayerPrefs.GetString ("sharkyPaket1").Equals (Md5.Md5Sum("sharky@die_etagenpaket1")) && gameObject.name.Equals("Muenzensammeln")) {
				//Sounds
				if (audio) {
						audio.loop = true;
						audio.volume = 0.3f;
						audio.Play ();
				}

				//aktiviert die Modelle, wenn man in Sichtfeld der Kamera steht
				Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
				Collider[] colliderComponents = GetComponentsInChildren<Collider>();

				//component aktivieren sofern vorhanden
				MonoBehaviour[] beh = GetComponentsInChildren<MonoBehaviour> ();
				// GetComponentsInChildren includes this object itself, so this re-enables DragMe
				// and every other script that OnTrackingLost switched off.
				foreach (MonoBehaviour mono in beh)
						mono.enabled = true;
				ImageTargetBehaviour[] targets = GetComponents<ImageTargetBehaviour> ();
				foreach (ImageTargetBehaviour t in targets)
						t.enabled = true;

				// componenten aktivieren
				foreach (Renderer component in rendererComponents) {
						// Renderers named exactly dummy, or containing Reparatur or Feuerholz,
						// keep their current state, so tracking alone never reveals them;
						// colliders have no such exception.
						if (component.gameObject.name.Equals("dummy") || component.gameObject.name.Contains ("Reparatur") || component.gameObject.name.Contains ("Feuerholz"))
								continue;
						component.enabled = true;
				}
				foreach (Collider component in colliderComponents) {
						component.enabled = true;
				}

				// Gui zeichnen anzeigen 
				gameObject.GetComponent<GUIMuenzen> ().startGUI (true, true);
		}
		
		if(PlayerPrefs.GetString ("sharkyPaket2").Equals (Md5.Md5Sum("sharky@die_etagenpaket2")) && gameObject.name.Equals("Hausreperatur")) {
				//Sounds
				if (audio) {
						audio.loop = true;
						audio.volume = 0.3f;
						audio.Play ();
				}

				//aktiviert die Modelle, wenn man in Sichtfeld der Kamera steht
				Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
				Collider[] colliderComponents = GetComponentsInChildren<Collider>();

				//component aktivieren sofern vorhanden
				MonoBehaviour[] beh = GetComponentsInChildren<MonoBehaviour> ();
				foreach (MonoBehaviour mono in beh)
						mono.enabled = true;
				ImageTargetBehaviour[] targets = GetComponents<ImageTargetBehaviour> ();
				foreach (ImageTargetBehaviour t in targets)
						t.enabled = true;

				// componenten aktivieren
				foreach (Renderer component in rendererComponents) {
						// Same renderer exclusions as in the package 1 block.
						if (component.gameObject.name.Equals("dummy") || component.gameObject.name.Contains ("Reparatur") || component.gameObject.name.Contains ("Feuerholz"))
								continue;
						component.enabled = true;
				}
				foreach (Collider component in colliderComponents) {
						component.enabled = true;
				}

				// Gui zeichnen anzeigen 
				gameObject.GetComponentInChildren<Repaircollision> ().startGUI (true, true);
				// Destroyfeuerholz and Repaircollision take a new position snapshot on every find,
				// after their objects are re-enabled; OnTrackingLost restores positions from these
				// snapshots.
				gameObject.GetComponentInChildren<Destroyfeuerholz> ().initPositions ();
				gameObject.GetComponentInChildren<Repaircollision> ().initPositions ();
		}

		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");

	}

	//Aktion, wenn bei Kamera Objekte verloren gehen
	public void OnTrackingLost()
	{
		// Losing the target closes the purchase screen only for an unpurchased target that could
		// have opened it.
		if (!PlayerPrefs.GetString ("sharkyPaket1").Equals (Md5.Md5Sum("sharky@die_etagenpaket1")) && gameObject.name.Equals("Muenzensammeln"))
				GameObject.Find ("MasterSkript").GetComponent<KaufePaket> ().hideScreen ();
		if (!PlayerPrefs.GetString ("sharkyPaket2").Equals (Md5.Md5Sum("sharky@die_etagenpaket2")) && gameObject.name.Equals("Hausreperatur"))
				GameObject.Find ("MasterSkript").GetComponent<KaufePaket> ().hideScreen ();

		//GUI anzeigen falls nicht zu sehen
		arcamera.GetComponent<GUINoTracking> ().GUIshow = true;
		arcamera.GetComponent<GUIInstruktion> ().GUIshow = true;

		//Sounds
		if (audio) {
			audio.Stop ();
		}

		// This cleanup runs whether or not package 2 was bought. It stops the Repaircollision GUI,
		// hides the firewood and restores broken planks through Destroyfeuerholz.resetPositions,
		// resets Repaircollision, and hides every repair plank renderer.
		if(gameObject.name.Equals("Hausreperatur")) {
				gameObject.GetComponentInChildren<Repaircollision> ().startGUI (false, false);
				gameObject.GetComponentInChildren<Destroyfeuerholz> ().resetPositions ();
				gameObject.GetComponentInChildren<Repaircollision> ().resetPositions ();
				foreach (GameObject p in gameObject.GetComponentInChildren<Repaircollision>().repairplanks)
						p.renderer.enabled = false;
		}
		// Stops GUIMuenzen, disables DragMe, and has DestroyCollision restore the coins, zero its
		// counter and hide the placeholders.
		if(gameObject.name.Equals("Muenzensammeln")) {
				//GUI zeichnen ausschalten
				gameObject.GetComponent<GUIMuenzen> ().startGUI (false, false);
				
				//Dragskript des Würfels für Collision ausschalten
				gameObject.GetComponent<DragMe> ().enabled = false;

				//DiSaskript zurücksetzetn
				gameObject.GetComponentInChildren<DestroyCollision> ().resetScene ();
		} 
		// Renderer, Collider und Skripte der Objekte unsichtbar machen
		Renderer[] components = GetComponentsInChildren<Renderer>();
		Collider[] componentsCollider = GetComponentsInChildren<Collider>();
		MonoBehaviour[] monobehaviours = GetComponentsInChildren<MonoBehaviour>();
		// The tracking handlers and image target components stay enabled; every other script, such
		// as DragMe or DestroyCollision, gets no Update calls until OnTrackingFound re-enables it.
		foreach (MonoBehaviour component in monobehaviours) {

			if(component is SoundTrackableEventHandler)
				continue;
			if(component is DefaultHandler)
				continue;
			if(component is ImageTarget)
				continue;
			if(component is ImageTargetBehaviour)
				continue;

			component.enabled = false;
		}
		foreach (Renderer component in components) {
			component.enabled = false;
		}
		foreach (Collider component in componentsCollider) {
			component.enabled = false;
		}

		//ImageTargeBehaviour Trackable reaktivieren
		ImageTargetBehaviour[] targets = GetComponents<ImageTargetBehaviour>();
		foreach (ImageTargetBehaviour component in targets) {
				component.enabled = true;
		}


		//GUI vorhalten wenn die Kamera den ImageTarget kurzzeitig verliert
		if (arcamera)
						arcamera.GetComponent<GUINoTracking> ().activate = true;
	}

}
