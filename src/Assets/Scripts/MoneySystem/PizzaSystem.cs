/*
 * Static game-wide totals shared by all scripts: money starting at 1000, pizzaInStore and gas. The
 * helpers add or subtract with no bounds checks.
 */
using UnityEngine;


public class PizzaSystem : MonoBehaviour
{
    public static int money = 1000;

    public static int pizzaInStore;

    public static float gas = 100;

    public static void getMoney(int amount){
        money += amount;
    }

    public static void spendMoney(int amount){
        money -= amount;
    }

    public static void pizzaPickup(){
        pizzaInStore += 1;
    }

    public static void pizzaDelivery(){
        pizzaInStore -= 1;
    }

    
}
