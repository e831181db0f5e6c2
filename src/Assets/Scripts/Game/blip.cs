/*
 * Each frame moves the pointer over the tracked object's x and z, keeping the pointer's own
 * height.
 */
using UnityEngine;

public class blip : MonoBehaviour
{
    [SerializeField] public GameObject pointer;
    [SerializeField] public GameObject trackedObject;

    void Update()
    {
        pointer.transform.position = new Vector3(trackedObject.transform.position.x, pointer.transform.position.y, trackedObject.transform.position.z);
    }
}
