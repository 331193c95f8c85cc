/*
 * Moves a character forward with a CharacterController at 2 units per second, after turning it to
 * one of four random headings at start. Whenever a ray from half a unit above it hits anything
 * within 10 units ahead, it turns 90 degrees left or right at random. Touching a Player or
 * PlayerCar object destroys it, spawns prefab where it stood and sets park.failed.
 */
using UnityEngine;

public class charterscript1 : MonoBehaviour {
	private CharacterController cc;
	private Transform my;
	public GameObject prefab;
    private bool isTrue = false;
	public parking park;

	void Start () {
		cc = GetComponent<CharacterController>();
		my = transform;
		int rt = Random.Range(0,4);
		if(rt == 0){
			my.eulerAngles = new Vector3(0, my.eulerAngles.y+90, 0);
		}
		else if(rt == 1){
			my.eulerAngles = new Vector3(0, my.eulerAngles.y-90, 0);
		}
		else if(rt == 2){
			my.eulerAngles = new Vector3(0, my.eulerAngles.y+180, 0);
		}
		else if(rt == 3){
			// rt 3 keeps the heading, but like the other branches it resets the x and z angles to
			// zero.
			my.eulerAngles = new Vector3(0, my.eulerAngles.y, 0);
		}

	}
	private RaycastHit hit;
		void Update () {
			Vector3 forward = transform.TransformDirection(Vector3.forward);
			cc.Move (forward * 2.0f * Time.deltaTime);
			Debug.DrawRay ((transform.position)+(transform.up*0.5f), forward, Color.red);
		// This check runs every frame, so the character can turn again on each frame while
		// something stays within 10 units ahead.
		if(Physics.Raycast ((transform.position)+(transform.up*0.5f), forward, out hit, 10.0f))
			if(hit.collider != null){
						int rt = Random.Range(0,2);
			if(rt == 0){
				my.eulerAngles = new Vector3(0, my.eulerAngles.y+90, 0);
			}
			else{
				my.eulerAngles = new Vector3(0, my.eulerAngles.y-90, 0);
			}
		}
		
	}
 
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            Debug.Log("Lion Collides !");
            isTrue = true;
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so the position can still be read here
            // and the following lines still run.
            Instantiate(prefab, gameObject.transform.position, Quaternion.Euler(0, 0, 0));
			park.failed = true;
        }
        if (col.gameObject.tag == "PlayerCar")
        {
            Debug.Log("Lion Collides !");
            isTrue = true;
            Destroy(gameObject);
            Instantiate(prefab, gameObject.transform.position, Quaternion.Euler(0, 0, 0));
			park.failed = true;
        }
    }
   
}
