// Small working replacement for the camera asset's manager: switches between RCCCarCamera and
// RCCCameraOrbit on its object as useOrbitCamera says.
using UnityEngine;

public class RCCCamManager : MonoBehaviour
{
    public bool useOrbitCamera;

    void Update()
    {
        GetComponent<RCCCarCamera>().enabled = !useOrbitCamera;
        GetComponent<RCCCameraOrbit>().enabled = useOrbitCamera;
    }
}
