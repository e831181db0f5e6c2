/*
 * Drives a wheel-collider car from InputManager's signed throttle and steer values. Update shows
 * forward speed through the UI manager and sets engine pitch, while FixedUpdate steers, spins
 * wheel meshes and each physics step chooses brake() when throttle opposes the direction of
 * travel, else gas(). Each of the two clears the other's torque and sets the lights.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(InputManager))]
[RequireComponent(typeof(Rigidbody))]
public class CarController : MonoBehaviour
{
    //controllers
    public InputManager inputManager;
    public List<WheelCollider> throttleWheels;
    public List<GameObject> steeringWheels;
    public List<GameObject> meshes;
    public Transform CM;
    public UIManager uim;
    public Rigidbody rb;




    //variables
    public float strengthCoefficient = 10000f;
    public float maxTurn = 20f;
    private float minPitch = 0.72f;
    private float maxPitch = 1.1f;


    public List<Light> brakeLights;
    public Light reverseLight;

    AudioSource audioSource;



    void Start()
    {
        foreach(Light light in brakeLights){
            light.intensity = 0;
        }
        inputManager = GetComponent<InputManager>();
        rb = GetComponent<Rigidbody>();
        if (CM)
        {
            // The CM transform's local position becomes the body's centre of mass; without CM the
            // physics default stays.
            rb.centerOfMass = CM.transform.localPosition;
        }
        audioSource = GetComponent<AudioSource>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // Local z velocity is forward speed in m/s, and times 3.6 gives km/h, e.g. 10 m/s shows
        // 36.
        uim.changeText(transform.InverseTransformVector(rb.velocity).z * 3.6f);
        // Pitch rises linearly with throttle size, e.g. throttle 0.5 gives 0.5 * 0.38 + 0.72 =
        // 0.91.
        float pitch = Mathf.Abs(inputManager.throttle) * (maxPitch - minPitch) + minPitch;
        pitch = Mathf.Clamp(pitch, minPitch, maxPitch);
        audioSource.pitch = pitch;
    }

    void FixedUpdate(){
        foreach(GameObject steerWheel in steeringWheels){
            steerWheel.GetComponent<WheelCollider>().steerAngle =   inputManager.steer * maxTurn;
            steerWheel.transform.localEulerAngles = new Vector3(0, inputManager.steer * maxTurn, 0);
        }

        foreach(GameObject mesh in meshes){
            // Spin per physics step grows with speed magnitude, whatever the direction of travel.
            mesh.transform.Rotate(rb.velocity.magnitude * 16, 0,0);
        }

        // Brakes only above 0.2 m/s, either moving forward with throttle below -0.2 or moving
        // backward with throttle above 0.2; negative throttle when slow or reversing drives
        // backward.
        if (transform.InverseTransformVector(rb.velocity).z > 0.2f && inputManager.throttle < -0.20 || transform.InverseTransformVector(rb.velocity).z < -0.2 &&  inputManager.throttle > 0.2){
            brake();
        } else {
            gas();
        }


    }

    public void gas(){
        foreach(WheelCollider throttleWheel in throttleWheels){
            throttleWheel.brakeTorque = 0;
            // Inside FixedUpdate Time.deltaTime is the fixed step, so with a 0.02 s step full
            // throttle gives 200 torque.
            throttleWheel.motorTorque = (strengthCoefficient * Time.deltaTime) * inputManager.throttle;
        }

        if (transform.InverseTransformVector(rb.velocity).z < -0.2 ){
            reverseLight.intensity = 50;
        } else {
            reverseLight.intensity = 0;
        }

        foreach(Light brakeLight in brakeLights){
            brakeLight.intensity = 0;
        }
    }
    

    public void brake(){  
        foreach(WheelCollider throttleWheel in throttleWheels){
            throttleWheel.motorTorque = 0;
            // Braking force scales with pedal size, e.g. throttle -0.5 gives 400.
            throttleWheel.brakeTorque = Mathf.Abs(inputManager.throttle) * 800;
        }
        
        foreach(Light brakeLight in brakeLights){
            brakeLight.intensity = 0.3f;
        }
    }

}
