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
        GameObject spawnPoint = GameObject.Find("pizzaSpawnLocation");

        Vector3 spawnPos = new Vector3(spawnPoint.transform.position.x, spawnPoint.transform.position.y, spawnPoint.transform.position.z);


        Instantiate(pizzaBox, spawnPos, Quaternion.identity);
    }
    
}
