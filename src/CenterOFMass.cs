using UnityEngine;

public class CenterOFMass : MonoBehaviour
{

    public WheelCollider WheelL;
    public WheelCollider WheelR;

    // Update is called once per frame
    void FixedUpdate()
    {

        rigidbody.centerOfMass = new Vector3(0f,-0.9f, 0f);

    }
}
