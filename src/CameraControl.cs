/*
 * Switches the camera between its normal mode and an orbit mode around Target. Each press flips
 * the shared GameManager flag Exc_Camera, sets the orbit target, and changes the button sprite so
 * all three match the chosen mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraControl : MonoBehaviour {

    public GameObject Camera;
    public Transform Target;
    private RCCCamManager cam;
    public Sprite[] CamSprite;
    public Image CameraBtn;

	void Awake () {
        cam = Camera.GetComponent<RCCCamManager>();
	}

    public void CamToggle()
    {
        if (!GameManager.Instance.Exc_Camera)
        {
            cam.useOrbitCamera = true;
            Camera.GetComponent<RCCCameraOrbit>().target = Target;
            GameManager.Instance.Exc_Camera = true;
            // CamSprite needs at least two entries: index 1 shows orbit mode and index 0 shows
            // normal mode.
            CameraBtn.sprite = CamSprite[1];
        }
        else
            if (GameManager.Instance.Exc_Camera)
            {
                cam.useOrbitCamera = false;
                Camera.GetComponent<RCCCameraOrbit>().target = null;
                GameManager.Instance.Exc_Camera = false;
                CameraBtn.sprite = CamSprite[0];
            }
    }
}
