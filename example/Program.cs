// The host's part: the scenes, and one round of play.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// In the stub engine Application.Quit just raises this event, so this handler is what ends the
// process when the game quits.
Application.quitting += () => Environment.Exit(0);
Scenes.Register();
SceneManager.LoadSceneAsync("mainMenu");
GameObject.Find("mainMenu").GetComponent<MainMenu>().PlayGame();
var car = GameObject.Find("car").GetComponent<CarController>();
Step("play", 1);
InputSystem.controls["<Gamepad>/rightTrigger"] = 1;
Drive("pizza shop");
Drive("delivery");
// Each escape press lasts one frame and is then released for one, so the stored previous value
// drops back to 0 and the next press counts as new; Update still runs at a zero time scale.
foreach (var what in new[] { "pause", "resume", "pause" })
{
    InputSystem.controls["<Keyboard>/escape"] = 1;
    Step(what, 1);
    InputSystem.controls["<Keyboard>/escape"] = 0;
    PlayerLoop.Run(1);
}
car.uim.GetComponent<PauseMenuToggler>().QuitGame();

// Prints the HUD text, the meter of the waypoint system on the main camera, and the money, all as
// they stand after the given frames.
void Step(string what, int frames)
{
    PlayerLoop.Run(frames);
    Console.WriteLine($"{what}: {car.uim.text.text} {Camera.main.GetComponent<waypointSystem>().meter.text} money {PizzaSystem.money}");
}

void Drive(string what)
{
    car.transform.LookAt(waypointSystem.target);
    car.rb.velocity = car.transform.forward * 10;
    // At 10 units a second and 0.02 s a frame the car moves 0.2 units per frame, so distance × 5
    // frames covers the gap if nothing else changes its velocity: 20 units takes 100 frames, and
    // the truncating cast leaves it under 0.2 short, inside the 1-unit reach of two default
    // spheres.
    Step(what, (int)(Vector3.Distance(car.transform.position, waypointSystem.target.position) * 5));
}

public static class Scenes
{
    public static void Register()
    {
        SceneManager.scenes["mainMenu"] = () => new GameObject("mainMenu").AddComponent<MainMenu>();
        SceneManager.scenes["gameScene"] = Game;
    }

    static void Game()
    {
        var hud = new GameObject("HUD").AddComponent<UIManager>();
        hud.text = hud.gameObject.AddComponent<TextMeshProUGUI>();
        hud.gameObject.AddComponent<PauseMenuToggler>().pauseMenu = new GameObject("pauseMenu");
        var car = new GameObject("car");
        // The body, input, audio and collider come before the controller because AddComponent
        // wakes a component at once; fields assigned after it are in place only by Start on the
        // first frame.
        var body = car.AddComponent<Rigidbody>();
        car.AddComponent<InputManager>();
        car.AddComponent<AudioSource>();
        car.AddComponent<SphereCollider>();
        var controller = car.AddComponent<CarController>();
        controller.meshes = new() { Child("wheel", car), Child("wheel", car), Child("wheel", car), Child("wheel", car) };
        // ConvertAll adds a WheelCollider to every wheel, so steering wheels have one too; the
        // last two colliders become throttle wheels while the first two wheel objects steer.
        controller.throttleWheels = controller.meshes.ConvertAll(wheel => wheel.AddComponent<WheelCollider>()).GetRange(2, 2);
        controller.steeringWheels = controller.meshes.GetRange(0, 2);
        controller.CM = Child("CM", car).transform;
        Light Lamp() => Child("light", car).AddComponent<Light>();
        controller.brakeLights = new() { Lamp(), Lamp() };
        controller.reverseLight = Lamp();
        controller.uim = hud;
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 2, -5);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraManager>().focus = car;
        var waypoint = camera.AddComponent<waypointSystem>();
        waypoint.img = new GameObject("arrow").AddComponent<Image>();
        waypoint.img.rect = new Rect { width = 100, height = 100 };
        (waypoint.meter, waypoint.player) = (new GameObject("meter").AddComponent<Text>(), body);
        new GameObject("pizzaSpawnLocation").transform.position = new Vector3(0, 0, 20);
        var spawnLocations = new GameObject("spawnLocations");
        foreach (var x in new[] { -40, 0, 40 }) Child("spawnLocation", spawnLocations).transform.position = new Vector3(x, 0, 60);
        var pizza = Prefab<PizzaController>("pizza");
        // Both prefabs exist before they are linked; Instantiate later remaps a field naming the
        // prefab itself to the clone, while the field naming the other prefab keeps pointing at
        // that inactive original.
        var delivery = Prefab<deliveryPoint>("deliveryPoint");
        (pizza.pizzaBox, pizza.deliveryPointObj) = (pizza.gameObject, delivery.gameObject);
        (delivery.deliveryPointObj, delivery.pizzaBox) = (delivery.gameObject, pizza.gameObject);
        new GameObject("StartGame").AddComponent<StartGame>().pizzaBox = pizza.gameObject;
        var minimap = new GameObject("blip").AddComponent<blip>();
        (minimap.pointer, minimap.trackedObject) = (new GameObject("pointer"), car);
    }

    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static T Prefab<T>(string name) where T : Component, new()
    {
        var prefab = new GameObject(name);
        // Deactivated before any component is added, so AddComponent wakes nothing, Find and the
        // loop skip it, and only copies made by Instantiate come alive.
        prefab.SetActive(false);
        prefab.AddComponent<SphereCollider>().isTrigger = true;
        return prefab.AddComponent<T>();
    }
}
