/*
 * Shows or hides a target's child renderers and colliders as the AR tracker finds or loses it,
 * with no purchase check. Start registers this handler with the sibling TrackableBehaviour and
 * looks up ARCamera; both callbacks return at once if that object is missing. On found, the
 * camera's hint overlays are hidden and whichever of GUINoTarget or GUINewScene is present gets
 * setGUI(true), with GUINoTarget checked first. On lost, the reverse happens and GUINoTracking is
 * re-activated. Child scripts are never toggled here.
 */
using UnityEngine;

public class NoTargetTrackableEventHandler : MonoBehaviour, ITrackableEventHandler {
    private TrackableBehaviour mTrackableBehaviour;
    public GameObject arcamera;
    
    // Use this for initialization
    private void Start() {
        arcamera = GameObject.Find("ARCamera");
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour) {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }
    
    public void OnTrackableStateChanged(
                                        TrackableBehaviour.Status previousStatus,
                                        TrackableBehaviour.Status newStatus) {
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED) {
            OnTrackingFound();
        }
        else {
            OnTrackingLost();
        }
    }
    
    private void OnTrackingFound() {
        if (arcamera == null){
            return;
        }
        arcamera.GetComponent<GUINoTracking>().GUIshow = false;
        arcamera.GetComponent<GUIInstruktion>().GUIshow = false;
        if (gameObject.GetComponent<GUINoTarget>() != null) {
            gameObject.GetComponent<GUINoTarget>().setGUI(true);
        }else if (gameObject.GetComponent<GUINewScene>() != null) {
            gameObject.GetComponent<GUINewScene>().setGUI(true);
        }

        // Passing true also collects renderers and colliders on inactive child objects.
        Renderer[] components = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
        foreach (Renderer component in components){
            component.enabled = true;
        }
        
        // Enable colliders:
        foreach (Collider component in colliderComponents){
            component.enabled = true;
        }

        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
    }
    
    private void OnTrackingLost() {
        if (arcamera == null){
            return;
        }


        if (gameObject.GetComponent<GUINoTarget>() != null) {
            gameObject.GetComponent<GUINoTarget>().setGUI(false);
        }else if (gameObject.GetComponent<GUINewScene>() != null) {
            gameObject.GetComponent<GUINewScene>().setGUI(false);
        }
        // These flags bring back the camera's no-tracking and instruction overlays while no target
        // is visible.
        arcamera.GetComponent<GUINoTracking>().GUIshow = true;
        arcamera.GetComponent<GUIInstruktion>().GUIshow = true;
        Renderer[] components = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);


        foreach (Renderer component in components) {
            component.enabled = false;
        }
        
        // Disable colliders:
        foreach(Collider component in colliderComponents) {
            component.enabled = false;
        }

        if (arcamera)
            arcamera.GetComponent<GUINoTracking>().activate = true;
    }
    

    
}
