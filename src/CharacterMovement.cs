/*
 * Moves a CharacterController object straight ahead and turns it at random when something is in
 * front of it. Start picks one of four headings by adding 90, -90, 180 or 0 degrees to the current
 * yaw. Update then moves the object forward every frame. It also casts a ray from 0.2 units above
 * the pivot, and whenever that ray hits a collider within rayRange, it turns the object 90 degrees
 * left or right with equal odds.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour
{
    private CharacterController controller;
    private Transform myTransform;
    public int rayRange = 20;
    private RaycastHit hit;
    public float moveSpeed = 5f;
    public GameObject prefab;
    private bool isTrue;

    // Use this for initialization
    void Start()
    {
        controller = GetComponent<CharacterController>();
        myTransform = transform;
        // Random.Range with int arguments excludes the upper bound, so x is 0 to 3, which gives
        // one value for each branch below; pitch and roll are reset to 0 whichever branch runs.
        int x = Random.Range(0, 4);
        if (x == 0)
        {
            myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y + 90, 0);
        }
        else if (x == 1)
        {
            myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y - 90, 0);
        }
        else if (x == 2)
        {
            myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y + 180, 0);
        }
        else if (x == 3)
        {
            myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
        }
    }

    void Update()
    {
        // Debug-draw the forward ray
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position + transform.up * 0.2f, fwd, Color.red);

        // Move forward
        controller.Move(fwd * moveSpeed * Time.deltaTime);

        // The turn repeats on every frame that the ray still hits something, so the object can
        // turn several times in a row until its forward path within rayRange is clear.
        if (Physics.Raycast(transform.position + transform.up * 0.2f, fwd, out hit, rayRange) && hit.collider != null)
        {
            // Gives 0 or 1, which means a 50/50 choice between turning right (+90) and turning
            // left (-90).
            int x = Random.Range(0, 2);
            if (x == 0)
            {
                myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y + 90, 0);
            }
            else
            {
                myTransform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y - 90, 0);
            }
        }
    }
  
} // class
