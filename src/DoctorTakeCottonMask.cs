/*
 * Swaps this object's first two children and drives the doctor's animator on press and release. A
 * press shows child 1 and plays DoctorDrag. A release shows child 0 and plays DoctorApply.
 */
using UnityEngine;

public class DoctorTakeCottonMask : MonoBehaviour
{
    public GameObject Doctor,Patient,Cotton;

    public GameObject BgCollider,NextButton;
    public GameObject[] Bubble;
    public GameObject[] FloatingBubbles;

    void Start()
    {
    }

    void OnMouseDown()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(true);
        // The animator is enabled before each Play, so the animation runs even if the animator was
        // turned off.
        Doctor.GetComponent<Animator>().enabled = true;
        Doctor.GetComponent<Animator>().Play("DoctorDrag");

    }

    void OnMouseUp()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(false);
        Doctor.GetComponent<Animator>().enabled = true;
        Doctor.GetComponent<Animator>().Play("DoctorApply");
    }



    void onComplete()
    {
        BgCollider.SetActive(false);
        NextButton.SetActive(false);
    }
}
