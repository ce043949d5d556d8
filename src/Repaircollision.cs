/*
 * Runs a plank-repair minigame on a tracked AR scene. Each trigger entry by an object whose name
 * contains "neu" hides that object, switches off its colliders and reveals the next plank in
 * repairplanks with a sound, until the sixth one sets win. initPositions must run before
 * resetPositions, which puts usablerepairplanks back and shows them again. OnGUI draws only while
 * isTracked (set through startGUI) is true and the ARCamera's GUINoTracking is not showing info.
 * It shows a start message until a touch begins, then a win message whose touch restarts the round
 * and also resets the object in feuerholzobject.
 */
using UnityEngine;
using System;
using System.Collections;


public class Repaircollision : MonoBehaviour
{

    //Holds little brown planks
    public GameObject[] usablerepairplanks;
    public GameObject arCamera;
    public Texture2D rahmen;
    public Font myfont;
    //Holds planks with new texture
    public GameObject[] repairplanks;
    /// <summary>
    /// Local positions saved by initPositions, one per entry of usablerepairplanks in the same
    /// order; null until initPositions runs.
    /// </summary>
    private Vector3[] initpositions;
    /// <summary>
    /// Counts the trigger entries that qualified since the last reset; values 1 to 6 select
    /// repairplanks[0] to repairplanks[5].
    /// </summary>
    private int numcollisions;

    private GameObject t;

    /// <summary>
    /// Becomes true when the sixth plank is revealed and is cleared by the restart touch in OnGUI.
    /// </summary>
    private bool win;
    public bool startgui;
    //Reference to Feuerholz object in scene
    public GameObject feuerholzobject;
    public AudioClip sound;


    /// <summary>
    /// Changed only through startGUI; while it is false OnGUI draws nothing.
    /// </summary>
    private bool isTracked = false;

    // Use this for initialization
    void Start()
    {
        // Replaces any camera set in the inspector; OnGUI reads its GUINoTracking component, so
        // the object found by this name needs one.
        arCamera = GameObject.Find("ARCamera");

        numcollisions = 0;
        win = false;
    }

    public void initPositions()
    {
        Debug.Log("Initialising positions");
        // The array is sized from usablerepairplanks as it is now; if that array later changes
        // length, resetPositions restores nothing.
        initpositions = new Vector3[usablerepairplanks.Length];
        for (int i = 0; i < usablerepairplanks.Length; i++)
        {
            //Speichert initial Position der Holzstücke
            initpositions[i] = new Vector3(usablerepairplanks[i].transform.localPosition.x, usablerepairplanks[i].transform.localPosition.y, usablerepairplanks[i].transform.localPosition.z);

        }
    }

    //Resets the repairplanks collies to original position
    public void resetPositions()
    {
        // The counter resets even when no positions are restored, so the next reveal starts again
        // at repairplanks[0].
        numcollisions = 0;
        for (int i = 0; i < usablerepairplanks.Length; i++)
        {

            // Skips the restore when initPositions has not run or the lengths differ.
            if (initpositions != null && initpositions.Length == usablerepairplanks.Length)
            {
                //Setzt initial Position der Holzstücke
                usablerepairplanks[i].transform.localPosition = initpositions[i];


                //Mach alle Renderer der einzelnen Holzobjekte sichtbar
                foreach (Renderer rend in usablerepairplanks[i].GetComponentsInChildren<Renderer>())
                {
                    rend.enabled = true;
                }

                //Aktiviere alle Collider
                foreach (Collider col in usablerepairplanks[i].GetComponentsInChildren<Collider>())
                {
                    col.enabled = true;
                }

            }
        }
    }

    // Called every time a collision occurs
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("OnTriggerEnter");
        // String.Contains is an ordinal, case-sensitive substring test; objects without "neu" in
        // their name are ignored.
        if (other.gameObject.name.Contains("neu"))
        {
            // Incremented before the checks below, so the first hit gives 1 and reveals
            // repairplanks[0]; hits after the sixth raise the count but reveal nothing.
            numcollisions++;

            //Holt alle Renderer der Brettchen
            Renderer[] rs = other.gameObject.GetComponentsInChildren<Renderer>();

            //Deaktiviert den Collider des Trigger-Brettchens
            other.gameObject.collider.enabled = false;

            //Holt sich alle Collider der Kinderobjekte des Brettchens
            Collider[] cos = other.gameObject.GetComponentsInChildren<Collider>();
            //und deaktiviert sie
            foreach (Collider c in cos)
            {
                c.enabled = false;
            }

            //Mach das Trigger-Brettchen selber unsichtbar
            foreach (Renderer r in rs)
            {
                r.enabled = false;

            }

            //Mach das erste mit diesem Listenindex verlinkte Brettchen sichtbar
            if (numcollisions == 1)
            {
                // Each branch maps count n to repairplanks[n-1], so repairplanks needs at least
                // six entries by the sixth hit.
                t = repairplanks[0];
                // Needs an AudioSource on this object; the volume scale is 1.0.
                this.audio.PlayOneShot(sound, 1.0f);
                Renderer[] rendc = t.gameObject.GetComponentsInChildren<Renderer>();
                foreach (Renderer rend in rendc)
                {
                    rend.enabled = true;
                }
            }

            if (numcollisions == 2)
            {
                  t = repairplanks[1];
                  this.audio.PlayOneShot(sound, 1.0f);

                   Renderer[] rendc = t.gameObject.GetComponentsInChildren<Renderer>();
                foreach (Renderer rend in rendc)
                {
                    rend.enabled = true;
                }
                
            }

            if (numcollisions == 3)
            {
                  t = repairplanks[2];
                   this.audio.PlayOneShot(sound, 1.0f);

                   Renderer[] rendc = t.gameObject.GetComponentsInChildren<Renderer>();
                foreach (Renderer rend in rendc)
                {
                    rend.enabled = true;
                }
                
            }

            if (numcollisions == 4)
            {
                 t = repairplanks[3];
                    this.audio.PlayOneShot(sound, 1.0f);

                   Renderer[] rendc = t.gameObject.GetComponentsInChildren<Renderer>();
                foreach (Renderer rend in rendc)
                {
                    rend.enabled = true;
                }
                
            }

            if (numcollisions == 5)
            {
                t = repairplanks[4];
                    this.audio.PlayOneShot(sound, 1.0f);

                   Renderer[] rendc = t.gameObject.GetComponentsInChildren<Renderer>();
                foreach (Renderer rend in rendc)
                {
                    rend.enabled = true;
                }
                
            }

            if (numcollisions == 6)
            {
                t = repairplanks[5];

                
                this.audio.PlayOneShot(sound, 1.0f);
                Renderer[] rend1 = t.gameObject.GetComponentsInChildren<Renderer>();
                foreach (Renderer rend in rend1)
                {
                    rend.enabled = true;
                    // Set inside the loop, so if the sixth plank has no Renderer in it or its
                    // children, win stays false.
                    win = true;
                }
            }
        }
    }

    //In OnGUI werden alle Guis gerendered und resettet. z.B alle GUIs ausschalten wenn man von loser zu fest wechselt
    void OnGUI()
    {

        if (isTracked && !arCamera.GetComponent<GUINoTracking>().showInfo)
        {

            if (startgui)
            {
                RahmenUndText.Instance.showGUI("Bitte lege die\n kaputten Bretter\n links auf die\n markierte Stelle\nneben der Hütte.\nBenutze darauffolgend\ndie heilen Bretter,\n um das Loch \nin der Hütte\n zu flicken." ,"Jetzt starten");
                                
                               // Any touch that begins anywhere on screen dismisses the message;
                               // only the first touch is checked.
                               if(Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began){
                                              startgui = false;
                                          }
                                                 
            }else{
                RahmenUndText.Instance.hideGUI();
            }


            if (win == true)
            {
                RahmenUndText.Instance.showGUI("Klasse! \n Du hast\n es geschafft!","Nochmal");

                // Restart order: restore this component's planks, reset the Destroyfeuerholz
                // component on feuerholzobject, hide the revealed planks, then clear win.
                if(Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began){
                                             resetPositions();
                                             feuerholzobject.GetComponent<Destroyfeuerholz>().resetPositions();
                                             foreach (GameObject r in repairplanks)
                                             {
                                                 // Switches off only the Renderer on each plank's
                                                 // root, not the child renderers turned on in
                                                 // OnTriggerEnter.
                                                 r.renderer.enabled = false;
                                             }
                                             win = false;
                                         }


            }
            else
            {
                RahmenUndText.Instance.hideGUI();
            }
        }
       
    }

    IEnumerator waitAndSetBool()
    {
        yield return new WaitForSeconds(10);
        startgui = false;
    }

    void Update()
    {
    }

    /// <summary>
    /// Sets both flags together; passing false for track hides every message from this component.
    /// </summary>
    public void startGUI(bool start,bool track)
    {
        startgui = start;
        isTracked = track;
    }
}
