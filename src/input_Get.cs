/*
 * Shows live gyroscope readings on screen: each frame it writes the device attitude as Euler
 * angles, followed by the x rotation rate, into this object's Text component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class input_Get : MonoBehaviour
{

    private Gyroscope gyro;
    private Quaternion quatMult;
    private Quaternion quatMap;

    public GameObject camParent;
    Text me;

    public void Start()
    {
        gyro = Input.gyro;
        gyro.enabled = true;
        quatMult = new Quaternion(0, 0, 1, 0);
        me = GetComponent<Text>();
    }

    IEnumerator DelayCtrl()
    {
        yield return new WaitForSeconds(0.5f);
        Input.gyro.enabled = true;
        Input.gyro.enabled = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (gyro.enabled)
        {


            // The attitude components are copied without any axis remapping, so the angles shown
            // are in the sensor's own frame.
            quatMap = new Quaternion(gyro.attitude.x, gyro.attitude.y, gyro.attitude.z, gyro.attitude.w);
            me.text = quatMap.eulerAngles.ToString() + Input.gyro.rotationRate.x;

        }
    }
}
