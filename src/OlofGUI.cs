/*
 * Draws this game's overlay dialogs through RahmenUndText while the target is tracked. OnGUI first
 * asks SpawnMen whether the round is finished. If it is, OnGUI shows a replay prompt, and a touch
 * clears the stars, resets the einhorn and resets the collected count; otherwise it hides the
 * frame. It then shows the start dialog while startgui is set, and a touch starts the Cube's
 * MoveObject delay before touch is enabled. OlofEventHandler drives this class through startGUI
 * and resetCoroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OlofGUI : MonoBehaviour {
    public GameObject spawner;
    public Texture2D rahmen;
    public bool startgui;
    public Font myfont;
    int height;
    int width;
    public GameObject arcamera;
    public bool resetGame;
    bool isTracked;

	// Use this for initialization
	void Start () {
        arcamera = GameObject.Find("ARCamera");
	}

    void OnGUI() {
        if (isTracked){
            SpawnMen spawnScript = spawner.GetComponent<SpawnMen>();
            if (spawnScript.getfinished()){
                spawnScript.guiIsShown();
                
                RahmenUndText.Instance.showGUI("Klasse! \n Das hast du \n toll gemacht. \n Möchtest du \nes nochmal\n versuchen?",
                                               "Nochmal");
                
                if (Input.touches.Length > 0){
                    if (Input.touches[0].phase == TouchPhase.Began){
                        spawner.GetComponent<SpawnMen>().destroyAllStars();
                        spawner.GetComponent<SpawnMen>().resetEinhorn();
                        spawner.GetComponent<SpawnMen>().resetcollected();
                        resetGame = false;
                    }
                }
            } else {
                RahmenUndText.Instance.hideGUI();
                spawnScript.guiIsHidden();
            }
            

            if (startgui){
                RahmenUndText.Instance.showGUI("Wikinger \nüber Bord!\n Sammle Olof\n und seine\n Mannschaft\n wieder ein,\n indem du das\n Wikingerschiff\n zu ihnen ziehst.",
                                               "Jetzt starten");
                if (Input.touches.Length > 0) {
                    if (Input.touches[0].phase == TouchPhase.Began) {
                        // The coroutine runs on this component, so resetCoroutine's
                        // StopAllCoroutines cancels a pending enable; otherwise the mover's
                        // canTouch becomes true two seconds after the touch.
                        StartCoroutine(gameObject.transform.Find("Cube").GetComponentInChildren<MoveObject>().waitToEnableTouch(2));
                        startgui = false;
                        Debug.Log("StartGUI geht weg!");
                    }
                }
            } else if (!startgui){
                RahmenUndText.Instance.hideGUI();
            }
        }
    }

    IEnumerator waitAndSetBool(){
        yield return new WaitForSeconds (10);
        startgui = false;
    }

    public void resetCoroutine(){
        StopAllCoroutines ();
        startgui = true;
    }

    /// <summary>
    /// track gates all drawing in OnGUI, and start decides whether the start dialog is shown.
    /// </summary>
    public void startGUI(bool start, bool track){
        startgui = start;
        isTracked = track;
    }
}
