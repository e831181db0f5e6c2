using UnityEngine;

public class blip : MonoBehaviour
{
    [SerializeField] public GameObject pointer;
    [SerializeField] public GameObject trackedObject;

    void Update()
    {
    }
}
