// Stand-in for the car package: its follow camera and car controller, called members only. No
// driving physics.
using System;
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
    public float distance, height;

    // Each frame puts the camera distance behind the car along its heading, and height above it.
    void Update()
    {
        if (playerCar == null) return;
        double yaw = playerCar.localEulerAngles.y * Math.PI / 180;
        transform.position = playerCar.position + new Vector3((float)(-Math.Sin(yaw) * distance), height, (float)(-Math.Cos(yaw) * distance));
    }
}

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool useAccelerometerForSteer, steeringWheelControl;
    public bool engineRunning = true;

    /// <summary>0 stops the engine, 1 starts it.</summary>
    public void KillOrStartEngine(int state)
    {
        if (state == 0) engineRunning = false;
        else if (state == 1) engineRunning = true;
    }
}
