/*
 * Shows or hides an AR sorting game on an image target when the tracker reports that target as
 * found or lost. Start prepares the DragSchilder positions, registers this component with the
 * TrackableBehaviour, and then runs the lost path once so the content starts hidden. When the
 * target is found, the game content is enabled only if the "sharkyPaket1" preference equals an MD5
 * hash of a fixed string. Otherwise the KaufePaket screen for package "1" is shown. When the
 * target is lost, the game state is reset, child renderers, colliders and most scripts are
 * disabled, and the camera's no-tracking and instruction GUIs return.
 */
using UnityEngine;
using System;

public class SchildeTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
    private TrackableBehaviour mTrackableBehaviour;
	public GameObject arcamera;
	public AudioClip musik;

    void Start()
    {
		arcamera = GameObject.Find("ARCamera");
		// This runs before the OnTrackingLost call at the end of Start, which calls resetPositions
		// on the same DragSchilder.
		gameObject.GetComponentInChildren<DragSchilder>().initPositions();
		setQualityToIos();
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
		// Called directly here so that renderers, colliders and child scripts stay off until the
		// tracker first reports DETECTED or TRACKED.
		OnTrackingLost();

    }
    
    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
        // Only DETECTED and TRACKED count as visible. Every other status goes to the lost path.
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
	
    private void setQualityToIos(){
	}

    public void OnTrackingFound()
    {
		arcamera.GetComponent<GUINoTracking>().GUIshow = false;
		arcamera.GetComponent<GUIInstruktion>().GUIshow = false;
		// Content is unlocked only when the stored preference string exactly equals Md5.Md5Sum of
		// a fixed string. Any other value leads to the purchase screen in the else branch.
		if(PlayerPrefs.GetString("sharkyPaket1").Equals(Md5.Md5Sum("PAKET1_SECRET_PLACEHOLDER"))){

			audio.clip = musik;
			audio.loop = true;
			audio.mute = false;
			audio.Play();
			
			Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
			Collider[] colliderComponents = GetComponentsInChildren<Collider>();
			MonoBehaviour[] behaviourComponents = GetComponentsInChildren<MonoBehaviour>();
			
			// Enable trackable scripts
			foreach (MonoBehaviour behaviour in behaviourComponents)
			{
				// Turns every child MonoBehaviour back on, including those that OnTrackingLost
				// switched off.
				behaviour.enabled = true;
			}
			ImageTargetBehaviour[] targetBehaviours = GetComponents<ImageTargetBehaviour>();
			foreach(ImageTargetBehaviour behaviour in targetBehaviours){
				behaviour.enabled = true;
			}
			
			// Enable renderers
			foreach (Renderer component in rendererComponents)
			{
				// Objects whose name contains "Platzhalter" keep their renderer off.
				// hidePlatzhalter on DragSchilder is called right after this loop.
				if(!component.gameObject.name.Contains("Platzhalter")){
					component.enabled = true;
				}
			}

			gameObject.GetComponent<DragSchilder>().hidePlatzhalter();
			
			// Enable colliders
			foreach (Collider component in colliderComponents)
			{
				component.enabled = true;
			}
			
			// Starts the sorting GUI with both flags true. OnTrackingLost passes (false, false) to
			// the same method.
			gameObject.GetComponent<GUISchilderSortieren>().startGUI(true,true);
		}else{

			GameObject.Find("MasterSkript").GetComponent<KaufePaket>().showScreen("1");
		}
        Debug.Log(
            "Trackable " + mTrackableBehaviour.TrackableName + " found");
    }


    public void OnTrackingLost()
    {
		GameObject.Find("MasterSkript").GetComponent<KaufePaket>().hideScreen();
			
        // Stops the GUI and clears the game-over and finish flags, so the next detection starts a
        // fresh round.
        gameObject.GetComponent<GUISchilderSortieren>().startGUI(false,false);
        gameObject.GetComponent<GUISchilderSortieren>().gameOver = false;
        gameObject.GetComponent<DragSchilder>().finishGame = false;
        if(audio)
            audio.Stop();

		// This runs on every loss, including the first call from Start.
		gameObject.GetComponent<DragSchilder>().resetPositions();
		arcamera.GetComponent<GUINoTracking>().GUIshow = true;
		arcamera.GetComponent<GUIInstruktion>().GUIshow = true;

			Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
			Collider[] colliderComponents = GetComponentsInChildren<Collider>();
			MonoBehaviour[] behaviourComponents = GetComponentsInChildren<MonoBehaviour>();
			
			// Disable trackable scripts
			foreach (MonoBehaviour behaviour in behaviourComponents)
			{
			// Scripts of these four types stay enabled. Every other child MonoBehaviour is
			// disabled until OnTrackingFound turns them all back on.
			if(!(behaviour is SoundTrackableEventHandler) && !(behaviour is DefaultHandler) && !(behaviour is ImageTarget) && !(behaviour is ImageTargetBehaviour))
				behaviour.enabled = false;
			}
			
			// Disable renderers
			foreach (Renderer component in rendererComponents)
			{
				component.enabled = false;
			}
			
			// Disable colliders	
			foreach (Collider component in colliderComponents)
			{
				component.enabled = false;
			}
				// ImageTargetBehaviour components on this object are switched back on after the
				// loops above, matching the found path.
				ImageTargetBehaviour[] targetBehaviours = GetComponents<ImageTargetBehaviour>();
			foreach(ImageTargetBehaviour behaviour in targetBehaviours){
				behaviour.enabled = true;
			}
        
        if(arcamera){
			  arcamera.GetComponent<GUINoTracking>().activate = true;
        }
    }
    
}
