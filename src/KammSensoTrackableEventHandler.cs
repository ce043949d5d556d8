/*
 * Shows or hides a tracked target's child content when the AR tracker reports it found or lost,
 * gated on a stored purchase value. Start finds the ARCamera object and registers this handler
 * with the sibling TrackableBehaviour, which then calls OnTrackableStateChanged. DETECTED and
 * TRACKED count as found and every other status counts as lost. On found, if the PlayerPrefs
 * string under "sharkyPaket1" equals Md5.Md5Sum of a fixed string, child scripts, renderers and
 * colliders are enabled and the camera's hint overlays are hidden; otherwise the KaufePaket screen
 * is shown for package "1". On lost, that screen is hidden and everything is switched off again.
 */
using System;
using UnityEngine;

public class KammSensoTrackableEventHandler : MonoBehaviour, ITrackableEventHandler {
    private TrackableBehaviour mTrackableBehaviour;
    public GameObject arcamera;
    
    // Use this for initialization
    private void Start() {
        // Looked up by name once; both tracking callbacks dereference it, so an object named
        // ARCamera carrying GUINoTracking and GUIInstruktion must exist.
        arcamera = GameObject.Find("ARCamera");
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        // Without a TrackableBehaviour on this object nothing registers, and the tracking
        // callbacks are never called.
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
        if (PlayerPrefs.GetString("sharkyPaket1").Equals(Md5.Md5Sum("sharky@die_etagenpaket1"))) {
            Renderer[] components = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
            // The true argument also collects components on inactive child objects, so those are
            // switched on as well.
            MonoBehaviour[] scripts = GetComponentsInChildren<MonoBehaviour>(true);
            arcamera.GetComponent<GUINoTracking>().GUIshow = false;
            arcamera.GetComponent<GUIInstruktion>().GUIshow = false;
            // Enable rendering:
            foreach (MonoBehaviour component in scripts) {
                component.enabled = true;
            }
            foreach(Renderer component in components) {
                component.enabled = true;
            }
            
            // Enable colliders:
            foreach (Collider component in colliderComponents) {
                component.enabled = true;
            }
            
            // This object needs a GUIKammSenso component; startGUI(true, true) is the found state
            // and startGUI(false, false) is the lost state.
            gameObject.GetComponent<GUIKammSenso>().startGUI(true, true);
        } else {
            GameObject.Find("MasterSkript").GetComponent<KaufePaket>().showScreen("1");
        }
        
        Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
    }
    
    private void OnTrackingLost() {
        GameObject.Find("MasterSkript").GetComponent<KaufePaket>().hideScreen();
        gameObject.GetComponent<GUIKammSenso>().startGUI(false, false);
        Renderer[] components = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
        MonoBehaviour[] scripts = GetComponentsInChildren<MonoBehaviour>(true);
        arcamera.GetComponent<GUINoTracking>().GUIshow = true;
        arcamera.GetComponent<GUIInstruktion>().GUIshow = true;
        gameObject.GetComponent<TouchtoPlaySounds>().cantouch = false;
        // Disable rendering:
        foreach (MonoBehaviour component in scripts) {
            // Tracking-related handlers and the image target components stay enabled, so this
            // object can still receive the next found event after everything else is turned off.
            if (!(component is SoundTrackableEventHandler) && !(component is DefaultHandler) && !(component is KammSensoTrackableEventHandler) && !(component is ImageTarget) && !(component is TurnOffBehaviour) && !(component is ImageTargetBehaviour)){
                
                component.enabled = false;

            }
        }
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
