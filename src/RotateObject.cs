/*
 * On each left click, sets the x and z local angles to zero and multiplies y by five, so for
 * example 30 degrees becomes 150.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour
{
    public bool CanRotate;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 rotation = transform.localEulerAngles;
            rotation.x = 0f;
            rotation.y *= 5f;
            rotation.z = 0f;
            transform.localEulerAngles = rotation;
        }
    }
}
