/*
 * Drives the rope cutting panels while startGUI has marked the target as tracked and
 * GUINoTracking's info panel is closed. The intro panel closes on the first tap, after which
 * hideGUI runs every frame. While SeilSchneiden on this object reports didIt, a success panel is
 * shown, and a tap calls its enableRenderers. Unlike the similar GUI scripts, isTracked is public,
 * so it can also be set from outside.
 */
using UnityEngine;
using System.Collections;

public class GUISeilDurchschneiden : MonoBehaviour {
    public Texture2D rahmen;
    public Font myfont;
    public bool startgui;
    public GameObject arCamera;
    // Use this for initialization
    void Start() {
        arCamera = GameObject.Find("ARCamera");
    }

    void OnGUI() {
        // isTracked is declared at the end of the class; field order doesn't matter in C#.
        if (isTracked && !arCamera.GetComponent<GUINoTracking>().showInfo) {
            if (startgui) {
				// The literal pieces join into one string; line breaks in the panel come only from
				// the \n sequences.
				RahmenUndText.Instance.showGUI("Hilf Sharky\ndurch Antippen\nseines Armes\n" +
                                                                                                 "das Tau des\n" +
                                                                                                 "Ankers durch-\n" +
                                                                                                 "zuschneiden,\n" +
                                                                                                 "damit Olofs\n"+
                                                                                                  "Schiff in\n"+
                                                                                                 "dem tosenden\n"+
                                                                                                  "Wind abtreibt.","Jetzt starten");
                if (Input.touches.Length > 0) {
                    if (Input.touches[0].phase == TouchPhase.Began) {
                        startgui = false;
                    }
                }
            } else if (!startgui) {
                RahmenUndText.Instance.hideGUI();
            }
            // SeilSchneiden must be on this same GameObject, and didIt is polled on every GUI
            // event.
            if (gameObject.GetComponent<SeilSchneiden>().didIt == true) {
                RahmenUndText.Instance.showGUI("Klasse! \n Du hast es\n geschafft!","Nochmal");

                if (Input.touches.Length > 0) {
                    if (Input.touches[0].phase == TouchPhase.Began) {
                        gameObject.GetComponent<SeilSchneiden>().enableRenderers();
                    }
                }
            } else if (gameObject.GetComponent<SeilSchneiden>().didIt == false) {
                RahmenUndText.Instance.hideGUI();
            }
        }
    }
    IEnumerator waitAndSetBool() {
        yield return new WaitForSeconds(10);
        startgui = false;
    }
    public void startGUI(bool start, bool track) {
        startgui = start;
        isTracked = track;
    }
	public bool isTracked;

}
