/*
 * A press queues TiltBottle after 0.5 s. Each cycle spends 2 s tilting and moving, then 0.8 s
 * spraying before the fade begins. When a child is hidden, count advances and the bottle tilts
 * again for the next child. Once count passes 11, the first child is shown again and the next
 * button appears. count and fadeValue are shared across the chained Invoke calls and reset for
 * each pimple and at the end.
 */
using UnityEngine;

/// <summary>
/// Treats the pimples one by one: TiltBottle tilts and moves the bottle, onComplete sprays, and
/// vanish changes the current child's alpha, then hides it.
/// </summary>
public class PillDrugAction : MonoBehaviour {
    public GameObject Doctor, CloseEye, Pimple, Digin, lightEffect;

    public bool Dragging;
    /// <summary>
    /// Amount already faded from the current pimple. The alpha written is 1 minus this value.
    /// </summary>
    float fadeValue;

    Vector3 screenPoint;
    Vector3 offset;

    public GameObject pillBottle;
    public GameObject pillBottleEquiped;
    public GameObject pimples;
    int count = 0;

    public GameObject patientPimplesFace;
    public GameObject nextbutton;

    void TiltBottle()
    {
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);

        iTween.RotateTo(gameObject, new Vector3(0f, 0f, 30f), 2f);
        iTween.MoveTo(gameObject, new Vector3(-2.79f, 0f, 0f), 2f);

        Invoke("onComplete", 2f);
        

    }

    void OnMouseDown()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
        Doctor.SetActive(false);
        Dragging = false;
        pillBottle.SetActive(true);
        pillBottleEquiped.SetActive(false);
        // IsInvoking with no name is true while any Invoke on this component is pending, so a
        // press in mid-cycle does not start a second chain.
        if (!IsInvoking())
        {
            Invoke("TiltBottle", 0.5f);
        }
        patientPimplesFace.SetActive(true);
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
    }




    void OnMouseUp()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
        iTween.RotateTo(gameObject, new Vector3(0f, 0f, 0f), 0.2f);
        // Release snaps the bottle back within 0.2 s, but any pending Invoke chain keeps running.
        iTween.MoveTo(gameObject, new Vector3(0.1f, -4.66f, 0f), 0.2f);
    }

    void onComplete()
    {

        Dragging = true;
        PillSpray();
       

    }


   

    void PillSpray()
    {
        GetComponent<AudioSource>().enabled = true;

        patientPimplesFace.SetActive(true);
        lightEffect.SetActive(true);
        Invoke("vanish", 0.8f);

    }


    void vanish()
    {
        // Alpha falls by 0.15 every 0.05 s, from 1 down to 0.1 in 7 steps, about 0.35 s, before
        // the child is hidden.
        if (fadeValue <= 1f)
        {
            pimples.transform.GetChild(count).gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f - fadeValue);

            fadeValue = fadeValue + 0.15f;
            Invoke("vanish", 0.05f);
        }
        else
        {

            fadeValue = 0;
            pimples.transform.GetChild(count).gameObject.SetActive(false);
            count = count + 1;
            // Children 1 to 11 are treated in turn. When count reaches 12 the run ends, so twelve
            // children are handled, starting from index 0.
            if (count <= 11)
            {
                Pimple.SetActive(true);
                Pimple.transform.position = pimples.transform.GetChild(count).gameObject.transform.position;
                iTween.RotateTo(gameObject, new Vector3(0f, 0f, 30f), 2f);
                iTween.MoveTo(gameObject, new Vector3(-8.79f, 0f, 0f), 2f);
                CancelInvoke("vanish");
                Invoke("TiltBottle", 0.5f);
            }
            else
            {

                // count is reset to 0, so FinalPillSpray shows the first child again and the
                // Pimple marker moves back onto it.
                count = 0;
                FinalPillSpray();
                Pimple.transform.position = pimples.transform.GetChild(count).gameObject.transform.position;
            }

        }

    }

    void FinalPillSpray()
    {
        pimples.transform.GetChild(count).gameObject.SetActive(true);
        CancelInvoke("vanish");
        // Nothing in this class schedules TiltBottle after this, so the cycle stops here.
        nextbutton.SetActive(true);
    }
}
