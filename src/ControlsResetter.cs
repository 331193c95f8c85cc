/*
 * Sets the shared part-selection flags in GameManager. SetTrigger raises the flag for one named
 * part. ResetSlider puts the attached Slider back at 0.5, clears all six part flags and turns the
 * vehicle sound off.
 */
using UnityEngine;

public class ControlsResetter : MonoBehaviour {

    public GameObject VehicleSFX;

	public void ResetSlider () {
        // 0.5 is the neutral value, because the control scripts move a part only while its slider
        // is above or below 0.5.
        gameObject.GetComponent<UnityEngine.UI.Slider>().value = 0.5f;
        GameManager.Instance.Exc_Body = false;
        GameManager.Instance.Exc_Elbow = false;
        GameManager.Instance.Exc_Arm = false;
        GameManager.Instance.Exc_Hands = false;
        GameManager.Instance.Truck_Door = false;
        GameManager.Instance.Truck_Trailer = false;
        VehicleSFX.SetActive(false);
	}

    public void SetTrigger(string name)
    {
        // Any other name, including "Hands", changes nothing; only "Hand" maps to Exc_Hands.
        switch (name)
        {
            case "Body":
                GameManager.Instance.Exc_Body = true;
                break;
            case "Elbow":
                GameManager.Instance.Exc_Elbow = true;
                break;
            case "Arm":
                GameManager.Instance.Exc_Arm = true;
                break;
            case "Hand":
                GameManager.Instance.Exc_Hands = true;
                break;
            case "Door":
                GameManager.Instance.Truck_Door = true;
                break;
            case "Trailer":
                GameManager.Instance.Truck_Trailer = true;
                break;
        }
    }
}
