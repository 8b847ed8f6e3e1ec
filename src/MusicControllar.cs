/*
 * Keeps one music controller alive across scene loads; each newly awakened controller destroys
 * every other one it finds.
 */
using UnityEngine;

public class MusicControllar : MonoBehaviour
{
    public static MusicControllar Instance;

    MusicControllar[] controllers;

    private void Awake()
    {
        controllers = FindObjectsOfType<MusicControllar>();
        for (int i = 0; i < controllers.Length; i++)
        {
            if (controllers[i] != this)
            {
                Destroy(controllers[i].gameObject);
            }
        }
        DontDestroyOnLoad(gameObject);
    }

    void InstantiateController()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        // When a different static instance is already stored, its object is destroyed and this one
        // is left in place.
        if (this != Instance)
        {
            Destroy(Instance.gameObject);
        }
    }
}
