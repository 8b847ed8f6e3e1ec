/*
 * Plays an Animator state on the frame after a flag is set, then clears that flag so each request
 * plays only once.
 */
using UnityEngine;

public class DoctorTrigger : MonoBehaviour
{
    /// <summary>
    /// These are public so the inspector or other code can set them.
    /// </summary>
    public bool IsPill, Isinjection, isCotton;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (IsPill)
        {
            gameObject.GetComponent<Animator>().Play("DoctorPillAni");
            IsPill = false;
        }

        if (Isinjection)
        {
            gameObject.GetComponent<Animator>().Play("DoctorInjection");
            Isinjection = false;
        }

        if (isCotton)
        {
            gameObject.GetComponent<Animator>().Play("DoctorCotton");
            isCotton = false;
        }

    }
}
