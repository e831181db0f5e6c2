using System.Collections.Generic;
using UnityEngine;

public class PizzaController : MonoBehaviour
{
    public GameObject pizzaBox;
    public GameObject deliveryPointObj;

    private Vector3 initialPosition;
    public float hoverHeight = 0.1f; 
    public float hoverSpeed = 1f; 

    public float rotationSpeed = 30f; 

    private float hoverOffset;
    void Start()
    {
        // Hover is rebuilt from this start point each frame, so it cannot drift.
        initialPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Calculate the hover offset based on time and speed
        hoverOffset = Mathf.Sin(Time.time * hoverSpeed) * hoverHeight;

        // Apply the hover offset to the GameObject's position
        Vector3 newPosition = initialPosition;
        // The sine keeps height within initialPosition.y plus or minus hoverHeight, e.g. ±0.1.
        newPosition.y += hoverOffset;
        transform.position = newPosition;

        // Rotate the GameObject around the y-axis
        transform.Rotate(Vector3.up, rotationSpeed * Time.deltaTime);
    
    }
    
    
    /// <summary>
    /// Any collider entering counts as a pickup: it adds a pizza, spawns a delivery point at a
    /// random child of "spawnLocations", makes that the waypoint target and removes pizzaBox.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        PizzaSystem.pizzaPickup();

        
        List<GameObject> allSpawnLocations = findAllSpawnLocations();

        // The integer maximum is exclusive, so with 4 children the index is 0 to 3; with no
        // children the list access throws.
        int randomIndex = Random.Range(0, allSpawnLocations.Count);

        GameObject spawnLocation = allSpawnLocations[randomIndex];

        waypointSystem.target = Instantiate(deliveryPointObj, spawnLocation.transform.position, Quaternion.identity).transform;

        Debug.Log(PizzaSystem.pizzaInStore);

        Destroy(pizzaBox);

    }
    
    /// <summary>
    /// Looks up "spawnLocations" by name on every call and returns its direct children only.
    /// </summary>
    public List<GameObject> findAllSpawnLocations(){
        List<GameObject> spawnLocations = new List<GameObject>();

        GameObject obj = GameObject.Find("spawnLocations");

        for (int i = 0; i < obj.transform.childCount; i++)
        {
            GameObject child = obj.transform.GetChild(i).gameObject;
            spawnLocations.Add(child);
        }
        return spawnLocations;
    }
}
