/*
 * Tracking handler for a target that carries Segeln. On find it unmutes and plays its audio, hides
 * the camera overlays, resets and starts Segeln, enables all child renderers and colliders, and
 * marks ChangeOffset as tracked on the nested Karte child. Losing the target reverses each step.
 * Unlike DefaultHandler, Start does not force the lost state, so the content stays visible until
 * the first status change.
 */
using UnityEngine;

public class EventHandlerOffset : MonoBehaviour,
	ITrackableEventHandler
{

	private TrackableBehaviour mTrackableBehaviour;
	
	public GameObject arcamera;

	public bool isTracked;

	public GameObject pfeil;
	
	void Start()
	{
		arcamera = GameObject.Find ("ARCamera");
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}
	}
	
	
	public void OnTrackableStateChanged(
		TrackableBehaviour.Status previousStatus,
		TrackableBehaviour.Status newStatus)
	{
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
	
	private void OnTrackingFound()
	{
		// The true argument includes inactive children, so objects switched off elsewhere still
		// have their renderers and colliders toggled.
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
	
		Debug.Log("Play Audio: "+audio.name);
		audio.mute=false;
		audio.Play ();

		arcamera.GetComponent<GUINoTracking> ().GUIshow = false;
		arcamera.GetComponent<GUIInstruktion> ().GUIshow = false;

		// Every find resets the Segeln position before its GUI is restarted.
		gameObject.GetComponentInChildren<Segeln> ().resetPosition ();

		isTracked = true;

		// Enable rendering:
		foreach (Renderer component in rendererComponents)
			component.enabled = true;
		
		// Enable colliders:
		foreach (Collider component in colliderComponents)
			component.enabled = true;

		// Finds Karte inside Karte by name; if either is missing, FindChild returns null and this
		// line throws.
		gameObject.transform.FindChild ("Karte").gameObject.transform.FindChild ("Karte").GetComponentInChildren<ChangeOffset> ().setTracked (true);

		gameObject.GetComponentInChildren<Segeln> ().startGUI (true, true);

		gameObject.GetComponentInChildren<Segeln> ().pfeil = pfeil;

		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
	}
	
	
	private void OnTrackingLost()
	{

		gameObject.transform.FindChild ("Karte").gameObject.transform.FindChild ("Karte").GetComponentInChildren<ChangeOffset> ().setTracked (false);

		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

		arcamera.GetComponent<GUINoTracking> ().GUIshow = true;
		arcamera.GetComponent<GUIInstruktion> ().GUIshow = true;

		isTracked = false;

		gameObject.GetComponentInChildren<Segeln> ().startGUI (false, false);
		// The audio is both stopped and muted, so nothing plays until the next find unmutes it.
		if (audio.isPlaying) {
				audio.Stop ();
		}
		audio.mute = true;

		// Disable rendering:
		foreach (Renderer component in rendererComponents)
			component.enabled = false;
		
		// Disable colliders:
		foreach (Collider component in colliderComponents)
			component.enabled = false;
	}
}
