/*
 * Reads steer, brake and throttle actions from PlayerControls every frame and folds them into one
 * signed throttle for CarController. Awake must build the controls before OnEnable enables them.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    private PlayerControls controls;

    public float throttle;
    public float steer;

    public float gas;
    public float brake;


    public void Awake()
    {
        controls = new PlayerControls();
    }

    void OnEnable()
    {
        controls.Enable();
    }

    void OnDisable()
    {
        controls.Disable();
    }
    // Update is called once per frame
    void Update()
    {
        steer = controls.Gameplay.steer.ReadValue<float>();
        brake = controls.Gameplay.brake.ReadValue<float>();
        gas = controls.Gameplay.throttle.ReadValue<float>();

        // For example gas 1 and brake 0.4 give 0.6, and both fully pressed cancel to 0.
        throttle =  -brake + gas;
    }


}
