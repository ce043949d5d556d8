/*
 * Sets the Idle3 clip to loop and plays it when the object starts.
 */
using UnityEngine;

public class Olofanimation : MonoBehaviour {
    
    // Use this for initialization
    void Start () {
        animation["Idle3"].wrapMode = WrapMode.Loop;
        animation.Play("Idle3");

    }

    // Update is called once per frame
    void Update () {
    
    }
}
