using UnityEngine;
using UnityEngine.SceneManagement;

public class AmbulanceMain : MonoBehaviour {


    public GameObject Loading;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void onNextClick()
    {
        // Single mode unloads every loaded scene; only objects kept with DontDestroyOnLoad
        // survive.
        SceneManager.LoadScene("SurgerySelection", LoadSceneMode.Single);
    }
}
