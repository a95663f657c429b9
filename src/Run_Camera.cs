using System;
using UnityEngine;

public class Run_Camera : Cyvotor_ComponentSingletonObject<Run_Camera>
{
    public float shakeTime = 0.5f;
    public float shakeRange = 0.3f;
    Vector3 restPosition;
    float shakeEnd;

    void Start()
    {
        restPosition = transform.localPosition;
    }

    void Update()
    {
        // While it shakes the camera swings about its rest position, then it is back at rest.
        float offset = Time.time < shakeEnd ? shakeRange * (float)Math.Sin(Time.time * 50) : 0;
        transform.localPosition = restPosition + new Vector3(offset, offset, 0);
    }

    public void Shake()
    {
        shakeEnd = Time.time + shakeTime;
    }
}
