/*
 * Switches the rope-cutting scene on and off as the image target is found or lost. When the target
 * is found and the "sharkyPaket2" preference equals an MD5 hash of a fixed string, it starts the
 * GUISeilDurchschneiden GUI, enables all child renderers and colliders, restarts SeilSchneiden,
 * and marks the "Wasser" water as tracked. Otherwise it shows the KaufePaket screen for package
 * "2". When the target is lost, it hides that screen, stops the GUI, clears didIt, marks the water
 * as untracked, and disables all child renderers and colliders. Start does not run the lost path,
 * so content keeps its scene state until the first status change.
 */
using UnityEngine;

public class SeilTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
    private TrackableBehaviour mTrackableBehaviour;
	
    private SeilSchneiden durchScript;
	public GameObject arcamera;
    
    void Start()
    {
		arcamera = GameObject.Find("ARCamera");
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
	
	void OnTrackingFound()
    {
		arcamera.GetComponent<GUINoTracking>().GUIshow = false;
		arcamera.GetComponent<GUIInstruktion>().GUIshow = false;
		if(PlayerPrefs.GetString("sharkyPaket2").Equals(Md5.Md5Sum("PAKET2_SECRET_PLACEHOLDER"))){
		// Passing true includes inactive children, so their renderers and colliders are switched
		// as well.
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
 		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
		gameObject.GetComponent<GUISeilDurchschneiden>().startGUI(true,true);

        //enable renderers
        foreach(Renderer component in rendererComponents){
            component.enabled = true;
		}

        //enable colliders
        foreach (Collider component in colliderComponents)
        {
            component.enabled = true;
		}
		
		durchScript = GetComponent<SeilSchneiden>();
		// This must come after the blanket enable above. enableRenderers resets the tap count and
		// turns phases 2–4 back off, leaving only phase1 visible.
		durchScript.enableRenderers();
			GameObject ocean = gameObject.transform.FindChild("Wasser").gameObject;
			ocean.GetComponentInChildren<ChangeOffset>().setTracked(true);
		}else{
		GameObject.Find("MasterSkript").GetComponent<KaufePaket>().showScreen("2");
		}
        Debug.Log(
            "Trackable " + mTrackableBehaviour.TrackableName + " found");
    }
    
    void OnTrackingLost()
    {
		GameObject.Find("MasterSkript").GetComponent<KaufePaket>().hideScreen();
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
        
		gameObject.GetComponent<GUISeilDurchschneiden>().startGUI(false,false);
        
		arcamera.GetComponent<GUINoTracking>().GUIshow = true;
		arcamera.GetComponent<GUIInstruktion>().GUIshow = true;

		// Only didIt is cleared here. The tap count is reset by enableRenderers on the next
		// detection.
		gameObject.GetComponent<SeilSchneiden>().didIt = false;
		
		GameObject ocean = gameObject.transform.FindChild("Wasser").gameObject;
		ocean.GetComponentInChildren<ChangeOffset>().setTracked(false);
		
        //disable renderers
        foreach(Renderer component in rendererComponents){
            component.enabled = false;
		}

        //disable colliders	
        foreach (Collider component in colliderComponents)
        {
            component.enabled = false;
			}
        
        // GUINoTracking is reactivated so the camera can show its no-tracking state again.
        if(arcamera){
        	arcamera.GetComponent<GUINoTracking>().activate = true;
        }
    }
}
