/*
 * Shows a prompt to buy a numbered package in the parents' area, drawn through the shared
 * RahmenUndText overlay. Tracking handlers call showScreen with the package number and call
 * hideScreen on loss. While showGUI is set, OnGUI draws the prompt, and the first touch that
 * begins activates parentingCheck and clears the flag.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class KaufePaket : MonoBehaviour {

    public bool showGUI = false;
    string zahl;
    public GameObject parentingCheck;

    [DllImport("__Internal")]
    public static extern void openElternbereich();

	// Use this for initialization
	void Start () {
        showGUI = false;
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnGUI() {

        if (showGUI) {
            RahmenUndText.Instance.showGUI("Dafür musst\ndu das\nPaket "+zahl+" im\nEltern-Bereich\nkaufen!",
                                           "Zum Elternbereich");
            if (Input.touches.Length > 0){
                if (Input.touches[0].phase == TouchPhase.Began){
                    parentingCheck.SetActive(true);
                    showGUI = false;
                }
            }
        } else if(!showGUI){
            RahmenUndText.Instance.hideGUI();
        }
    }

    public void showScreen(string str) {
        zahl = str;
        showGUI = true;
    }

    public void hideScreen() {
        showGUI = false;
    }
}
