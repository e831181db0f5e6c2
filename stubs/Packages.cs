// A stand-in for the Unity engine's packages.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Component { public Rect rect; public Rect GetPixelAdjustedRect() => rect; }
    public class Text : Component { public string text; }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new();
        /// <summary>
        /// Runs the builder at once and returns nothing, unlike Unity, which loads over later
        /// frames and returns an AsyncOperation.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) { GameObject.all.Clear(); scenes[sceneName](); }
    }
}

namespace UnityEngine.InputSystem
{
    public static class InputSystem
    {
        public static Dictionary<string, float> controls = new();
        internal static Dictionary<string, float> last = new();
        public static void Update() => last = new(controls);
    }

    public class InputAction
    {
        readonly string binding;
        bool enabled;
        public InputAction(string name, string binding) => this.binding = binding;
        public void Enable() => enabled = true;
        public void Disable() => enabled = false;
        public T ReadValue<T>() => (T)(object)(enabled ? InputSystem.controls.GetValueOrDefault(binding) : 0f);
        public bool WasPressedThisFrame() => ReadValue<float>() >= 0.5f && InputSystem.last.GetValueOrDefault(binding) < 0.5f;
    }
}
