/*
 * Holds references to scene objects and exposes the purchase state of package 1. setPaket1 passes
 * the flag to the EventHandlerSharkyGesten on einleger and on sharkyGesten. getPaket1 reports the
 * state from whether einleger is active in the hierarchy, so it is also false when a parent of
 * einleger is inactive.
 */
using UnityEngine;

public class MasterSkript : MonoBehaviour {

    public GameObject einleger;
    public GameObject geraeusche1;
    public GameObject geraeusche2;
    public GameObject geraeusche3;
    public GameObject hausre;
    public GameObject kammsenso;
    public GameObject mannUeberBoard;
    public GameObject muenzenSammeln;
    public GameObject schildeSort;
    public GameObject schildeTruem;
    public GameObject schreien;
    public GameObject segeln;
    public GameObject seildurch;
    public GameObject sharkyGesten;
    public GameObject sharkyWinkt;
    public GameObject woelfe;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	}

    public void setPaket1(bool setbool) {
        Debug.Log("SET PAKET1");
        einleger.GetComponent<EventHandlerSharkyGesten>().setBought(setbool);
        sharkyGesten.GetComponent<EventHandlerSharkyGesten>().setBought(setbool);
    }

    public bool getPaket1() {
        return einleger.activeInHierarchy;
    }
}
