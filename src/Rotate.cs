using UnityEngine;

public class Rotate : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The rotation is 1.5 degrees per frame, so speed follows the frame rate.
        transform.Rotate(0f, 1.5f, 0f);
    }
} // class
