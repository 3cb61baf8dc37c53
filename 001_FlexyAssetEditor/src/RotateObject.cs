using UnityEngine;

public class RotateObject : MonoBehaviour
{
    public bool CanRotate;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Quaternion rotation = transform.localRotation;
            rotation.x = 0f;
            rotation.y *= 5f;
            rotation.z = 0f;
            rotation.w = 0f;
            transform.localRotation = rotation;
        }
    }
}
