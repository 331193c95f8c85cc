// Small working replacement for the car-camera asset: each LateUpdate it places its camera
// distance behind and height above playerCar, looking at it.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
    public float distance = 6, height = 2;

    void LateUpdate()
    {
        if (playerCar == null) return;
        transform.position = playerCar.position - playerCar.forward * distance + new Vector3(0, height, 0);
        transform.LookAt(playerCar);
    }
}
