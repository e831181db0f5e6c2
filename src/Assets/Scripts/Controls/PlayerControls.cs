// Unity's Input System generates this class from the input actions.
using System;
using UnityEngine.InputSystem;

public class PlayerControls
{
    public class GameplayActions
    {
        /// <summary>
        /// Each action reads one fixed control path; the stub input system uses that path as its
        /// key into the control values.
        /// </summary>
        public InputAction steer = new("steer", "<Gamepad>/leftStick/x");
        public InputAction brake = new("brake", "<Gamepad>/leftTrigger");
        public InputAction throttle = new("throttle", "<Gamepad>/rightTrigger");
        public InputAction PauseToggler = new("PauseToggler", "<Keyboard>/escape");
        public InputAction[] all => new[] { steer, brake, throttle, PauseToggler };
    }

    public GameplayActions Gameplay = new();

    /// <summary>
    /// Actions read 0 until enabled, so Enable must run before the game reads input.
    /// </summary>
    public void Enable() => Array.ForEach(Gameplay.all, action => action.Enable());

    public void Disable() => Array.ForEach(Gameplay.all, action => action.Disable());
}
