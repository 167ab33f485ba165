/*
 * Exposes a scene-wide InputManager that is looked up on first access; if none exists, it logs an
 * error and returns null.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class InputManager : MonoBehaviour
{
    public string currentInput;
    static InputManager _instance;

    public static InputManager Instance
    {
        get
        {
            // The scene search repeats on every access until an instance is found.
            if(_instance == null)
            {
                _instance = FindObjectOfType<InputManager>();
            }

            if(_instance == null)
            {
                Debug.LogError("Go Fenvimex Go");
            }

            return _instance;
        }
    }
}
