using UnityEngine;

public class TargetLookAt : MonoBehaviour {
    public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // This faces the target every frame. target must be assigned.
        transform.LookAt(target);
	
	}
}
