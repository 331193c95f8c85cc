using UnityEngine;
using System.Collections;

public class truckload : MonoBehaviour {
    public GameObject machine;
    public GameObject parking;
    public GameObject look;
    public GameObject truck;
    public GameObject arrow;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// When P1 enters, the truck is frozen, a 1 s fade starts, and SwapAfterFade swaps the scene
    /// objects.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "P1")
        {
            truck.GetComponent<Rigidbody>().isKinematic = true ;

            Fader.Instance.FadeIn(1f);
           
            StartCoroutine(SwapAfterFade());
        }
    
}
IEnumerator SwapAfterFade()
{
        // This wait matches the 1 s fade, so the swap happens once the fade has run.
        yield return new WaitForSeconds(1f);
        machine.GetComponent<Rigidbody>().isKinematic = false;
        truck.GetComponent<Rigidbody>().isKinematic = true;
        this.parking.SetActive(false);
        arrow.SetActive(false);
        look.SetActive(true);
        // The camera follows the Maker-tagged object from distance 19 and height 12. It must be
        // active to be found.
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar =
             GameObject.FindGameObjectWithTag("Maker").transform;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().distance= 19;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().height= 12;
        // Another second passes before fading back.
        yield return new WaitForSeconds(1f);
        Fader.Instance.FadeOut(1f);
    }

    
}
