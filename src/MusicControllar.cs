using UnityEngine;

public class MusicControllar : MonoBehaviour
{
    public static MusicControllar Instance;

    MusicControllar[] _Instance;

    private void Awake()
    {
        // Every other active controller is destroyed, so the most recently awakened one is the one
        // that survives.
        _Instance = FindObjectsOfType<MusicControllar>();
        for (int i = 0; i < _Instance.Length; i++)
        {
            if (_Instance[i] != this)
            {
                Destroy(_Instance[i].gameObject);
            }
        }
        // Keeps the survivor alive through later scene loads.
        DontDestroyOnLoad(gameObject);
    }

    void InstantiateController()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        if (this != Instance)
        {
            Destroy(Instance.gameObject);
        }
    }
}
