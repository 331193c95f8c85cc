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

    void OnTriggerEnter(Collider col)
    {
        // Any Road-tagged collider entering this trigger gets the roadbreak material. It must have
        // a Renderer.
        if (col.gameObject.tag =="Road")
        {
            col.gameObject.GetComponent<Renderer>().material = roadbreak;
        }
    }
} // class
