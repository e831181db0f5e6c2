using UnityEngine;

public class StartGame : MonoBehaviour
{
    public GameObject pizzaBox;

    // Start is called before the first frame update
    void Start()
    {
        spawnPizza(pizzaBox);
    }

    public static void spawnPizza(GameObject pizzaBox){
        // Requires an object named "pizzaSpawnLocation". It is static so deliveryPoint can respawn
        // pizzas without an instance.
        GameObject spawnPoint = GameObject.Find("pizzaSpawnLocation");

        Instantiate(pizzaBox, spawnPoint.transform.position, Quaternion.identity);
    }
    
}
