using UnityEngine;

public class UIRotate : MonoBehaviour
{
    public float speed;
    void Update()
    {
        // Turns about the depth axis by speed degrees per second.
        transform.Rotate(Vector3.back * (Time.deltaTime * speed));
    }

}
