/*
 * Sets a windowed 1280 by 720 resolution once when the game starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GameInitial : MonoBehaviour
{
    [RuntimeInitializeOnLoadMethod]
    static void OnRuntimeMethodLoad()
    {
        Screen.SetResolution(1280, 720, false);
    }
}
