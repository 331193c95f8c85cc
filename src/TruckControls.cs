/*
 * Each frame this moves the trailer or, if the trailer flag is not set, the door. The part moves
 * by a fixed step toward the side its slider leans away from 0.5, staying within signed min/max
 * limits, and Sound is on while it moves and off at a limit. Lowering the door to -70 or below
 * sets DoorDown. On level 4, tipping the trailer to -35 or below while DoorDown holds swaps
 * TruckSnow1 for TruckSnow2.
 */
using UnityEngine;

public class TruckControls : MonoBehaviour
{
    [Header("Truck Parts")]
    public UnityEngine.UI.Slider Trailer;
    public Transform Trailer_T;
    public UnityEngine.UI.Slider Door;
    public Transform Door_T;

    [Header("Movement Ranges")]
    public float minTrailer;
    public float maxTrailer, minDoor, maxDoor;

    [Header("Truck Sound")]
    public GameObject Sound;
    public GameObject TruckSnow1, TruckSnow2;

    private float angle;

	 void Start(){
	 }
    
     void Update()
    {
            if (GameManager.Instance.Truck_Trailer)
            {
                if (Trailer.value > 0.5)
                {
                    angle = Trailer_T.transform.localEulerAngles.x;
                    // Example: a raw reading of 325 maps to -35, the threshold used for the snow
                    // swap below.
                    angle = (angle > 180) ? angle - 360 : angle;
                    if (angle < maxTrailer)
                    {
                        Trailer_T.localEulerAngles += new Vector3(0.3f, 0, 0);
                        Sound.SetActive(true);
                    }
                    else
                    {
                        Sound.SetActive(false);
                    }
                }
                else if (Trailer.value < 0.5)
                {
                    angle = Trailer_T.transform.localEulerAngles.x;
                    angle = (angle > 180) ? angle - 360 : angle;
                    if (angle > minTrailer)
                    {
                        Trailer_T.localEulerAngles -= new Vector3(0.3f, 0, 0);
                        // This uses the angle from before this frame's step, so the swap fires one
                        // frame after -35 is reached. It can only happen if minTrailer is below
                        // -35.
                        if (angle <= -35 && Preferences.Instance.Level == 4 && GameManager.Instance.DoorDown)
                        {
                            TruckSnow1.SetActive(false);
                            TruckSnow2.SetActive(true);
                        }
                        Sound.SetActive(true);
                    }
                    else
                    {
                        Sound.SetActive(false);
                    }
                }
            }
            else if (GameManager.Instance.Truck_Door)
            {
                // The door works in reverse of the trailer: a slider below 0.5 raises the angle
                // toward maxDoor.
                if (Door.value < 0.5)
                {
					angle = Door_T.transform.localEulerAngles.x;
					angle = (angle > 180) ? angle - 360 : angle;
                    if (angle < maxDoor)
                    {
                        Door_T.localEulerAngles += new Vector3(1f, 0, 0);
                        Sound.SetActive(true);
                    }
                    else
                    {
                        Sound.SetActive(false);
                    }
                }
                else if (Door.value > 0.5)
                {
					angle = Door_T.transform.localEulerAngles.x;
					angle = (angle > 180) ? angle - 360 : angle;
                    if (angle > minDoor)
                    {
                        Door_T.localEulerAngles -= new Vector3(1f, 0, 0);
                        // This also tests the angle before the step, and minDoor must be below -70
                        // for it to pass. Nothing in this script clears DoorDown again.
                        if (angle <= -70)
                        {
                            GameManager.Instance.DoorDown = true;
                        }
                        Sound.SetActive(true);
                    }
                    else
                    {
                        Sound.SetActive(false);
                    }
                }
            }
        }
}
