// Small working replacement for the camera asset's orbit camera: circles target, looking at it,
// while enabled and target is set.
using System;
using UnityEngine;

public class RCCCameraOrbit : MonoBehaviour
{
    public Transform target;
    public float distance = 10, height = 3, degreesPerSecond = 30;
    float angle;

    void LateUpdate()
    {
        if (target == null) return;
        angle += degreesPerSecond * Time.deltaTime;
        double r = angle * Math.PI / 180;
        transform.position = target.position + new Vector3((float)Math.Sin(r) * distance, height, -(float)Math.Cos(r) * distance);
        transform.LookAt(target);
    }
}
