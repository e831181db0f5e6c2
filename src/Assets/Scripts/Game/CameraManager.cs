/*
 * Follow camera easing toward a point height above and distance behind the focus, in the focus's
 * own axes, always looking at it.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    public GameObject focus;
    public float distance = 5;
    public float height = 2;
    public float dampening = 1;
    

    void FixedUpdate()
    {
        //Third Person Camera
        transform.position = Vector3.Lerp(transform.position, focus.transform.position + focus.transform.TransformDirection(new Vector3(0, height, -distance)), Time.deltaTime * dampening);
        transform.LookAt(focus.transform);
    }

}
