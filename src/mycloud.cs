/*
 * Moves the cloud at constant speed from a random x between -15 and -3 to cloudStop's x, taking a
 * random 50 to 120 seconds. It then starts again from a new random x.
 */
using UnityEngine;

public class mycloud : MonoBehaviour {

    public Transform cloudStop;
	// Use this for initialization
	void Start () {

        startcloud();

    }

    void startcloud()
    {
        transform.position = new Vector3(Random.Range(-15f, -3f), transform.position.y, transform.position.z);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", cloudStop.gameObject.transform.position.x, "y", transform.position.y, "time", Random.Range(50f, 120f), "easetype", iTween.EaseType.linear));
        // The restart delay is drawn apart from the tween time. The int overload gives whole
        // seconds from 50 to 119, so with a 100 s tween and a 60 s delay, the cloud restarts
        // before reaching cloudStop.
        Invoke("ResetPosition", Random.Range(50, 120));
    }

    public void ResetPosition()
    {
        this.gameObject.transform.position = new Vector3(Random.Range(-15f, -3f), transform.position.y, transform.position.z);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", cloudStop.gameObject.transform.position.x, "y", transform.position.y, "time", Random.Range(50, 120), "easetype", iTween.EaseType.linear));
        startcloud();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
