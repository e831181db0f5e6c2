// A test for each job of the game.
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    readonly CarController car;
    bool quit;

    /// <summary>
    /// xUnit builds a new instance per test, so this resets the static money, pizza count, target,
    /// time scale, pause flag and inputs before loading the game scene.
    /// </summary>
    public GameTests()
    {
        (PizzaSystem.money, PizzaSystem.pizzaInStore, waypointSystem.target, Time.timeScale, AudioListener.pause) = (1000, 0, null, 1, false);
        InputSystem.controls.Clear();
        Application.quitting += () => quit = true;
        Scenes.Register();
        SceneManager.LoadSceneAsync("gameScene");
        // One frame sends Start to every behaviour before a test reads any state.
        PlayerLoop.Run(1);
        car = GameObject.Find("car").GetComponent<CarController>();
    }

    [Fact]
    public void MainMenuPlaysAndQuits()
    {
        SceneManager.LoadSceneAsync("mainMenu");
        var menu = GameObject.Find("mainMenu").GetComponent<MainMenu>();
        menu.PlayGame();
        menu.QuitGame();
        Assert.True(GameObject.Find("car") && quit);
    }

    [Fact]
    public void GameStartsWithAPizzaAtTheShop()
    {
        // The stub's Instantiate names copies with a (Clone) suffix.
        var pizza = GameObject.Find("pizza(Clone)").transform;
        PlayerLoop.Run(20);
        Assert.Equal((0f, 20f), (pizza.position.x, pizza.position.z));
        Assert.True(pizza.position.y != 0 && pizza.forward.x != 0);
    }

    [Fact]
    public void DriveSteersThrottlesAndBrakes()
    {
        InputSystem.controls["<Gamepad>/leftStick/x"] = 1;
        Hold("<Gamepad>/rightTrigger", 1);
        Assert.Equal((20f, 200f), (car.steeringWheels[0].GetComponent<WheelCollider>().steerAngle, car.throttleWheels[0].motorTorque));
        car.rb.velocity = car.transform.forward * 5;
        InputSystem.controls.Clear();
        Hold("<Gamepad>/leftTrigger", 1);
        Assert.Equal((800f, 0.3f), (car.throttleWheels[0].brakeTorque, car.brakeLights[0].intensity));
        car.rb.velocity = car.transform.forward * -5;
        Hold("<Gamepad>/leftTrigger", 0);
        Assert.Equal(50, car.reverseLight.intensity);
    }

    [Fact]
    public void SpeedometerShowsKilometresPerHour()
    {
        // 10 units a second × 3.6 = 36 km/h.
        car.rb.velocity = car.transform.forward * 10;
        PlayerLoop.Run(1);
        Assert.Equal("36km/h", car.uim.text.text);
    }

    [Fact]
    public void CameraFollowsTheCar()
    {
        car.rb.velocity = car.transform.forward * 10;
        PlayerLoop.Run(50);
        // At 10 units a second for 50 frames of 0.02 s the car covers 10 units, so the camera,
        // starting at z -5, must have moved forward yet stay behind it.
        Assert.InRange(Camera.main.transform.position.z, -4, car.transform.position.z);
    }

    [Fact]
    public void PickupSendsTheWaypointToASpawnLocation()
    {
        DriveToTheWaypoint();
        Assert.Contains(waypointSystem.target.position, new[] { new Vector3(-40, 0, 60), new Vector3(0, 0, 60), new Vector3(40, 0, 60) });
        Assert.Equal(1, PizzaSystem.pizzaInStore);
        Assert.Null(GameObject.Find("pizza(Clone)"));
    }

    [Fact]
    public void DeliveryNeedsAPizzaAndEarnsMoney()
    {
        DriveToTheWaypoint();
        PizzaSystem.pizzaInStore = 0;
        DriveToTheWaypoint();
        Assert.Equal(1000, PizzaSystem.money);
        PizzaSystem.pizzaInStore = 1;
        // Moving back to the origin and running a frame ends the overlap, since OnTriggerEnter
        // fires only for pairs that were not already touching the frame before.
        car.transform.position = default;
        PlayerLoop.Run(1);
        DriveToTheWaypoint();
        Assert.InRange(PizzaSystem.money, 1050, 1099);
        Assert.Equal(0, PizzaSystem.pizzaInStore);
        Assert.NotNull(GameObject.Find("pizza(Clone)"));
        Assert.Same(waypointSystem.pizzaPlace, waypointSystem.target);
    }

    [Fact]
    public void WaypointArrowAndMeter()
    {
        var waypoint = Camera.main.GetComponent<waypointSystem>();
        PlayerLoop.Run(1);
        // The car starts at the origin and the pizza spawn point is 20 units ahead.
        Assert.Equal("20M", waypoint.meter.text);
        waypointSystem.target.position = new Vector3(10, 0, -50);
        PlayerLoop.Run(1);
        // A target behind the camera gives a negative depth in WorldToScreenPoint, flipping the
        // projected offset; 1870 is the 1920-pixel screen width less half the 100-pixel arrow.
        Assert.Equal(1870, waypoint.img.transform.position.x);
    }

    [Fact]
    public void EscapeTogglesPause()
    {
        var toggler = car.uim.GetComponent<PauseMenuToggler>();
        foreach (var paused in new[] { true, false })
        {
            Hold("<Keyboard>/escape", 1);
            Assert.Equal((paused, paused ? 0 : 1, paused), (toggler.pauseMenu.activeSelf, Time.timeScale, AudioListener.pause));
            Hold("<Keyboard>/escape", 0);
        }
    }

    [Fact]
    public void MoneyIsSpent()
    {
        PizzaSystem.spendMoney(25);
        Assert.Equal(975, PizzaSystem.money);
    }

    [Fact]
    public void BlipPointerStandsOverTheCar()
    {
        var pointer = GameObject.Find("blip").GetComponent<blip>().pointer.transform;
        pointer.position = Vector3.up * 50;
        car.rb.velocity = new Vector3(3, 0, 4);
        PlayerLoop.Run(5);
        Assert.Equal(car.transform.position + Vector3.up * 50, pointer.position);
    }

    /// <summary>
    /// Two frames: the first sees the new value, the second leaves it stored as the previous one,
    /// so a later change counts as a fresh press or release.
    /// </summary>
    void Hold(string control, float value) { InputSystem.controls[control] = value; PlayerLoop.Run(2); }

    /// <summary>
    /// Teleporting the car onto the target and running one frame lets the trigger check see any
    /// sphere there within the 1-unit sum of two default radii.
    /// </summary>
    void DriveToTheWaypoint() { car.transform.position = waypointSystem.target.position; PlayerLoop.Run(1); }
}
