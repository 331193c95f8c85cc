/*
 * When an object named P1 enters this trigger, swaps the cars so that car1 and car2dummy become
 * active while car2 and car1dummy are hidden, and shows finish; P2 does nothing.
 */
using UnityEngine;

public class carparking : MonoBehaviour
{

    public GameObject car1;
    public GameObject car1dummy;

    public GameObject car2;
    public GameObject car2dummy;

    public GameObject finish;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "P1")
        {

            car2dummy.SetActive(true);
            car2.SetActive(false);
            car1dummy.SetActive(false);
            car1.SetActive(true);
            finish.SetActive(true);
        }

        if (col.gameObject.name == "P2")
        {

        }

    }
}
