/*
 * Handles a pickup being hit. On collision or trigger it plays its audio, then disables its own
 * renderer and collider so it cannot be hit again. It then calls decreaseStars on a SpawnMen
 * script and destroys itself half a second later through wait.
 */
using UnityEngine;
using System.Collections;

public class Olofkollision : MonoBehaviour {
    public AudioClip catching;
    void OnCollisionEnter(Collision collision) {
        audio.Play();
        gameObject.renderer.enabled = false;
        gameObject.collider.enabled = false;

        GameObject shipObject = GameObject.Find("OlofModell");
        if (shipObject != null){
            SpawnMen shipScript = shipObject.GetComponent<SpawnMen>();
            shipScript.decreaseStars();
        }
        StartCoroutine(wait());
        
    }
    IEnumerator wait(){
        yield return new WaitForSeconds(0.5f);
        
        Destroy(gameObject);
    }

    void OnTriggerEnter(Collider other) { 
        audio.Play();
        gameObject.renderer.enabled = false;
        gameObject.collider.enabled = false;

        // The trigger path takes SpawnMen from the grandparent transform, while the collision path
        // finds an object named OlofModell.
        GameObject shipObject = gameObject.transform.parent.gameObject.transform.parent.gameObject;
        SpawnMen shipScript = shipObject.GetComponent<SpawnMen>();

        if (shipScript){
            shipScript.decreaseStars();
        }
        StartCoroutine(wait());
    }
}
