/*
 * Shows or hides this image target's child renderers and colliders as tracking is found or lost,
 * and switches the ARCamera's help overlays the opposite way. When the target is found, each
 * active child Animation restarts the attached audio. Its base states are then queued in a random
 * order that fillHash draws into zufallsZahlHash. Start registers with the TrackableBehaviour and
 * then runs the lost path once, so everything starts hidden. zufallsZahlHash is cleared on loss
 * and refilled for each animation.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EventHandlerSharkyGesten : MonoBehaviour, ITrackableEventHandler {
    #region PRIVATE_MEMBER_VARIABLES
    
    private TrackableBehaviour mTrackableBehaviour;
	public GameObject arcamera;
	public bool bought;
    /// <summary>
    /// Holds a random ordering of 0..clipCount-1 and is used as indexes into the collected states
    /// array when queuing clips.
    /// </summary>
    private List<int> zufallsZahlHash = new List<int>();
	#endregion // PRIVATE_MEMBER_VARIABLES	
	void Update(){}
	
	void Start(){
		arcamera = GameObject.Find("ARCamera");
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour) {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
		// Runs the hide path before any tracking event, so content starts invisible and overlays
		// start shown; arcamera must already have been found above.
		OnTrackingLost();
	}
	public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus,TrackableBehaviour.Status newStatus){
		// DETECTED and TRACKED both count as found; every other status takes the hide path.
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
		    newStatus == TrackableBehaviour.Status.TRACKED){
			OnTrackingFound();
		}
		else{
			OnTrackingLost();
		}
	}

	public void setBought(bool tmp){
		Debug.Log("Set Bought "+gameObject.name);
		bought = tmp;
	}

	private void OnTrackingFound(){
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
		arcamera.GetComponent<GUINoTracking>().GUIshow = false;
		arcamera.GetComponent<GUIInstruktion>().GUIshow = false;
		foreach(Renderer comp in rendererComponents){
			// Objects whose name contains "Platzhalter" keep their renderer off, while every
			// collider below is enabled without that filter.
			if(!comp.gameObject.name.Contains("Platzhalter")){
			comp.enabled = true;
			}
		}
		foreach(Collider comp in colliderComponents){
			comp.enabled = true;
		}
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
		StartCoroutine(PlayAnimation());
	}

	IEnumerator PlayAnimation(){
		foreach(Animation ani in gameObject.GetComponentsInChildren<Animation>(false)){
			audio.Play();
			audio.mute = false;
			ani.Rewind();
			ani.Stop();
			HashSet <AnimationState> states = new HashSet<AnimationState>();
			foreach(AnimationState state in ani){
				// Leaves out states whose name contains "Queued", so only the base clips are
				// collected.
				if(!state.name.Contains("Queued")){
					states.Add(state);
				}
			}
			fillHash(ani.GetClipCount());
			AnimationState[] arr = new AnimationState[states.Count];
			states.CopyTo(arr);
			if(ani.GetClipCount()>0){
				for(int i =0;i<ani.GetClipCount();i++){
					// Example: with 3 clips fillHash might give [2,0,1], so arr[2], arr[0] and
					// arr[1] are queued in that order, each with a 0.8 s crossfade after the
					// earlier ones complete.
					ani.CrossFadeQueued(arr[zufallsZahlHash[i]].name,.8f,QueueMode.CompleteOthers);
				}
			}
		}
		yield return new WaitForSeconds(1);
	}

	private void OnTrackingLost(){
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
		arcamera.GetComponent<GUINoTracking>().GUIshow = true;
		arcamera.GetComponent<GUIInstruktion>().GUIshow = true;
		if(audio.isPlaying){
			audio.Stop();
		}
		zufallsZahlHash.Clear();

		foreach (Renderer component in rendererComponents) {
            component.enabled = false;
        }
        foreach (Collider component in colliderComponents) {
            component.enabled = false;
        }

		if(arcamera){
			arcamera.GetComponent<GUINoTracking>().activate = true;

		}
    }

    private int giveRandom(int clipCount){
        return UnityEngine.Random.Range(0,clipCount);
    }

    /// <summary>
    /// Draws Random.Range(0,size), whose integer upper bound is exclusive, until size distinct
    /// values are stored. Example for size 2: the draws 1, 1, 0 give [1,0]. Size 0 skips the loop
    /// and leaves the list empty.
    /// </summary>
    private void fillHash(int size){
        zufallsZahlHash.Clear();
        int anzahl = size;
        while(anzahl != 0){
            int zufall = giveRandom(size);
			Debug.Log ("RandZiffer: "+ zufall);
            if(!zufallsZahlHash.Contains(zufall)){
				Debug.Log("Random Adding: "+ zufall);
                zufallsZahlHash.Add(zufall);
                anzahl--;
            }
        }
    }
}
