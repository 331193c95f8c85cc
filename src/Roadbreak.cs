using UnityEngine;

public class Roadbreak : MonoBehaviour
{
    public Material roadbreak;
    
	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {

    }

    void OnTriggerEnter(Collider collision)
    {
        // Any Road-tagged collider entering this trigger gets the roadbreak material. It must have
        // a Renderer.
        if (collision.gameObject.tag =="Road")
        {
            collision.gameObject.GetComponent<Renderer>().material = roadbreak;
        }
    }
} // class
