using UnityEngine;

public class planestop : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Entering the planestopcolider trigger raises this body's mass to 100. The object needs a
    /// Rigidbody.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.name == "planestopcolider")
        {

            transform.GetComponent<Rigidbody>().mass = 100.0f;

        }
    }
    void OnCollisionEnter(Collision coll)
    {
    }

    
} // class
