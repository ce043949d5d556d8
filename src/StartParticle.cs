/*
 * Emits 15 particles from gmObj every frame while startParticle is true. Start clears the flag.
 */
using UnityEngine;

public class StartParticle : MonoBehaviour {
	public bool startParticle;
	public GameObject gmObj;

	// Use this for initialization
	void Start () {
		startParticle = false;
	}
	
	void Update(){
			if(startParticle){
				this.gmObj.transform.particleSystem.Emit(15);
			}
	}
}
