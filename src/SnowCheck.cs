/*
 * Watches the snow's collisions. Hitting Ground sets GameStatus to "Loose". Hitting DropPoint
 * decrements Objectives, then this component removes itself so later hits do nothing.
 */
using UnityEngine;

public class SnowCheck : MonoBehaviour 
{
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Ground")
        {
            GameManager.Instance.GameStatus = "Loose";
        }
        else if (col.gameObject.tag == "DropPoint")
        {
			GameManager.Instance.Objectives--;
            Destroy(gameObject.GetComponent<SnowCheck>());
        }
    }
}
