/*
 * A trigger contact only completes a delivery while a pizza is carried. It removes one pizza, pays
 * 50 to 99 (the maximum is exclusive), clears the waypoint, destroys the delivery point and spawns
 * a new pizza.
 */
using UnityEngine;

public class deliveryPoint : MonoBehaviour
{
    public GameObject deliveryPointObj;

    public GameObject pizzaBox;

    private void OnTriggerEnter(Collider other)
    {
        
        if(PizzaSystem.pizzaInStore > 0){
        Debug.Log("Pizza Delivered");
        PizzaSystem.pizzaDelivery();
        PizzaSystem.getMoney(Random.Range(50,100));
        Debug.Log("Pizza amount: " + PizzaSystem.pizzaInStore + " Money: " + PizzaSystem.money);

        waypointSystem.target = null;

        Destroy(deliveryPointObj);

        StartGame.spawnPizza(pizzaBox);
        }
    }
    
}
