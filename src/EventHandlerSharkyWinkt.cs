/*
 * Tracking handler that shows its content only once a package is unlocked. When the target is
 * found, the PlayerPrefs entry "sharkyPaket2" must equal Md5.Md5Sum of a fixed string. If it does,
 * child renderers and colliders are enabled and every base animation state is queued with audio.
 * If not, KaufePaket on MasterSkript shows screen "2" instead. Losing tracking hides that screen
 * and the content and shows the ARCamera overlays again.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EventHandlerSharkyWinkt : MonoBehaviour, ITrackableEventHandler {
    #region PRIVATE_MEMBER_VARIABLES
    
    private TrackableBehaviour mTrackableBehaviour;
	public GameObject arcamera;
	#endregion // PRIVATE_MEMBER_VARIABLES	
	
	void Start(){
		arcamera = GameObject.Find("ARCamera");
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour) {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
		// Forces the hidden start state; since the lost path calls hideScreen, an object named
		// MasterSkript must exist at Start.
		OnTrackingLost();
	}
	public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus,TrackableBehaviour.Status newStatus){
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
		    newStatus == TrackableBehaviour.Status.TRACKED){
			OnTrackingFound();
		}
		else{
			OnTrackingLost();
		}
	}
	private void OnTrackingFound(){
		// Overlays are hidden before the unlock check, so they stay hidden while the purchase
		// screen is shown.
		arcamera.GetComponent<GUINoTracking>().GUIshow = false;
		arcamera.GetComponent<GUIInstruktion>().GUIshow = false;
		if(PlayerPrefs.GetString("sharkyPaket2").Equals(Md5.Md5Sum("YOUR_PACKAGE2_UNLOCK_SECRET"))){
			Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
	        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
			foreach(Renderer comp in rendererComponents){
				if(!comp.gameObject.name.Contains("Platzhalter")){
				comp.enabled = true;
				}
			}
			foreach(Collider comp in colliderComponents){
				comp.enabled = true;
			}
			StartCoroutine(PlayAnimation());
		}else{
			GameObject.Find("MasterSkript").GetComponent<KaufePaket>().showScreen("2");
		}
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
	}
	IEnumerator PlayAnimation(){
		foreach(Animation ani in gameObject.GetComponentsInChildren<Animation>(false)){
			ani.Rewind();
			ani.Stop();
			Debug.Log("Play Audio: "+audio.name);
			audio.mute = false;
			audio.Play();
			HashSet <AnimationState> states = new HashSet<AnimationState>();
			foreach(AnimationState state in ani){
				// This check only logs the "Winkt" state; collection happens in the next check.
				if(!state.name.Contains("Queued") && state.name.Equals("Winkt")){
					Debug.Log("State: "+state.name);
				}
				if(!state.name.Contains("Queued")){
					states.Add(state);
				}
			}
			AnimationState[] arr = new AnimationState[states.Count];
			states.CopyTo(arr);
			Debug.Log("HashCount "+states.Count);
			if(states.Count>0){
				// Queues every base state in HashSet enumeration order with 0.6 s crossfades, each
				// after the earlier ones complete; bounding by states.Count keeps the index inside
				// arr.
				for(int i =0;i<states.Count;i++){
					Debug.Log("Playing "+arr[i].name);
					ani.CrossFadeQueued(arr[i].name,.6f,QueueMode.CompleteOthers);
				}
			}
		}
		yield return new WaitForSeconds(3);
	}

	private void OnTrackingLost(){
		// Hiding the purchase screen first means leaving the target also dismisses a pending
		// purchase prompt.
		GameObject.Find("MasterSkript").GetComponent<KaufePaket>().hideScreen();
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
		arcamera.GetComponent<GUINoTracking>().GUIshow = true;
		arcamera.GetComponent<GUIInstruktion>().GUIshow = true;
		if(audio.isPlaying){
			audio.Stop();
		}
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
}
