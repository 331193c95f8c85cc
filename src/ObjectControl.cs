/*
 * Trigger handler for picking up and delivering snow. Touching a Snow-tagged collider while
 * nothing is carried shows Lift_Object, destroys the snow and sets inHand. Entering or leaving a
 * FinishPoint sets or clears At_location.
 */
using UnityEngine;

public class ObjectControl : MonoBehaviour 
{
    public GameObject Lift_Object;
    public Transform Snow;
    public Transform Parent;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Snow")
        {
            // While inHand is true, more snow is ignored and not destroyed, so only one load is
            // carried at a time.
            if (!GameManager.Instance.inHand)
            {
                Lift_Object.SetActive(true);
                Destroy(col.gameObject);
                GameManager.Instance.inHand = true;
            }
        }
        else if (col.gameObject.tag == "FinishPoint")
        {
            GameManager.Instance.At_location = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "FinishPoint")
        {
            GameManager.Instance.At_location = false;
        }
    }
}
