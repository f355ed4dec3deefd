/*
 * Tilts this object slightly as the device rotates. Each frame it adds the gyroscope's x and y
 * rotation rates into an offset that is clamped to ±0.5, and eases the local rotation toward
 * angles scaled from that offset.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gyro_RotCamera : MonoBehaviour
{
    public Transform Cam;
    Quaternion MeBase;
    private Gyroscope gyro;
    private Quaternion quatMult;
    private Quaternion quatMap;
    float xx;
    float yy;
    float zz;
    Vector3 GoRot;


    // Use this for initialization
    void Start()
    {
        xx = 0;
        yy = 0;
        zz = 0;
        GoRot = Vector3.zero;
        MeBase = transform.rotation;
        gyro = Input.gyro;
        gyro.enabled = true;
        quatMult = new Quaternion(0, 0, 1, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (gyro.enabled)
        {
            xx = Input.gyro.rotationRate.x;
            yy = Input.gyro.rotationRate.y;
            zz = Input.gyro.rotationRate.z;

            // Each frame adds 5% of the current rate, so the offset moves faster when the device
            // turns faster.
            GoRot = new Vector3(GoRot.x + xx * 0.05f, GoRot.y + yy * 0.05f, 0);
            // Clamping runs only while that axis turns faster than 0.01; below that, the offset
            // changes by at most 0.0005 per frame.
            if (Mathf.Abs(Input.gyro.rotationRate.x) > 0.01f)
            {
                if (GoRot.x < -0.5f)
                {
                    GoRot.x = -0.5f;
                }
                else if (GoRot.x > 0.5f)
                {
                    GoRot.x = 0.5f;
                }
            }
            if (Mathf.Abs(Input.gyro.rotationRate.y) > 0.01f)
            {
                if (GoRot.y < -0.5f)
                {
                    GoRot.y = -0.5f;
                }
                else if (GoRot.y > 0.5f)
                {
                    GoRot.y = 0.5f;
                }
            }
            // The offset maps to at most ±20° about x and ±10° about y; for example, GoRot.x 0.5
            // gives -20°. Lerp by 0.1 closes a tenth of the remaining gap each frame.
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(new Vector3(GoRot.x * (-40), -GoRot.y * 20, 0)), 0.1f);


        }
    }
}
