using UnityEngine;

public class BGMOve : MonoBehaviour {

    public GameObject Bg2;
	// Use this for initialization
	void Start ()
    {
        Bg2.transform.position = new Vector3(13.9f, Bg2.transform.position.y, Bg2.transform.position.z);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", -1.34f, "time", 3f, "easetype", iTween.EaseType.linear));
        // The 3 second delay matches the tween time. ResetPosition moves Bg2 and calls Start
        // again once Bg2 has crossed, so the two backgrounds alternate forever.
        Invoke("ResetPosition", 3f);
	}

    public void ResetPosition()
    {
        this.gameObject.transform.position = new Vector3(13.9f, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
        iTween.MoveTo(Bg2, iTween.Hash("x", -1.34f, "time", 3f, "easetype", iTween.EaseType.linear));
        Invoke("Start", 3f);
    }
    // Update is called once per frame
    void Update () {
	
	}
}
