/*
 * Lets the player drag a cotton tool over the patient's pimples. Each contact plays a cotton
 * animation and sound, then after three seconds hides that pimple and returns the tool to rest.
 * isDrag freezes movement after a contact, and iscollide makes press and release do nothing until
 * OpenDrag clears it. When the contact count equals the number of pimple children, onComplete
 * shows the popup, hides doctor and patient, and destroys the tool.
 */
using UnityEngine;
using System.Collections;

public class DoctorCottonDrag : MonoBehaviour {

    public GameObject ToolPointer;
    public GameObject PopupBg;
    public GameObject Doctor, Patient, Cotton, Character, StarPart, pimpleCollider;
    Vector3 screenPoint;
    Vector3 offset;
    public GameObject pimples;
    int count = 0;
    bool isDrag = false, iscollide = false;
    public GameObject Patchremover;
    public Transform PillPosition;
    public GameObject nextbutton;
    void OnMouseDown()
    {
        if (!iscollide)
        {
            ToolPointer.SetActive(false);
            isDrag = false;
            pimples.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(2).gameObject.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            // DoctorScaleTo stays off while the tool is held. It is re-enabled on release or when
            // OpenDrag finishes.
            gameObject.GetComponent<DoctorScaleTo>().enabled = false;
            gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // The offset keeps the grab point under the pointer. For example, with the tool at x 4
            // and the pointer at world x 3.5, the offset is 0.5, so a pointer at x 1 puts the tool
            // at 1.5.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }


    void OnMouseUp()
    {
        if (!iscollide)
        {

            ToolPointer.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetChild(2).gameObject.SetActive(true);
            pimples.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            gameObject.GetComponent<DoctorScaleTo>().enabled = true;
            gameObject.transform.position = new Vector3(4.059f, 1.05f, 0f);
        }
    }

    void OnMouseDrag()
    {
        if (isDrag)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        for (int i = 0; i < pimples.transform.childCount; i++)
        {
            if (pimples.transform.GetChild(i).gameObject.activeSelf)
            {
                // Bounds are axis-aligned world boxes, so a contact counts as soon as the two
                // boxes overlap, whatever their rotation.
                if (pimpleCollider.GetComponent<BoxCollider>().bounds.Intersects(pimples.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
                {
                    // isDrag stays set until the next OnMouseDown, so the tool stops where it
                    // touched.
                    isDrag = true;
                    iscollide = true;
                    pimples.SetActive(false);
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    Cotton.SetActive(true);
                    // Timings run from the contact: sound starts at 0.5 s and lasts 1 s,
                    // CottonFalse runs at 1.5 s, and OpenDrag resumes at 3 s.
                    Invoke("PlaySound", 0.5f);
                    Patient.GetComponent<Animator>().enabled = false;
                    Patient.transform.position = PillPosition.transform.position;
                    Invoke("CottonFalse", 1.5f);
                    Character.GetComponent<Animator>().enabled = true;
                    Character.GetComponent<Animator>().Play("DoctorCotton");
                    count += 1;
                    StartCoroutine("OpenDrag", pimples.transform.GetChild(i).gameObject);
                }
            }
        }
    }
    IEnumerator OpenDrag(GameObject Pimple)
    {
        yield return new WaitForSeconds(3f);
        GetComponent<DoctorScaleTo>().enabled = true;
        this.gameObject.transform.GetChild(1).gameObject.transform.localScale = new Vector3(0, 1, 1);
        Cotton.SetActive(false);
        Pimple.SetActive(false);
        gameObject.transform.position = new Vector3(4.059f, 1.05f, 0f);
        iTween.RotateTo(gameObject, new Vector3(0f, 0f, 0f), 0.2f);
        iscollide = false;
        // With 5 pimple children, the fifth contact makes count 5 and ends the task.
        if (count == pimples.transform.childCount)
        {
            onComplete();
        }
    }
    public void PlaySound()
    {
        GetComponent<AudioSource>().enabled = true;
        Invoke("Toolsoundoff", 1f);
    }
    public void Toolsoundoff()
    {
        GetComponent<AudioSource>().enabled = false;
    }
    public void CottonFalse()
    {
        Patient.GetComponent<Animator>().enabled = true;
        Cotton.SetActive(false);
    }

    void onComplete()
    {

        PopupBg.SetActive(true);
        Doctor.SetActive(false);
        Patient.SetActive(false);
        isDrag = true;
        iscollide = true;
        StarPart.SetActive(false);
        // Turning StarPart off and on makes it go through enabling again, even if it was already
        // active.
        StarPart.SetActive(true);
        GetComponent<DoctorScaleTo>().enabled = false;
        // Both flags are set first, because Destroy takes effect only at the end of the frame.
        Destroy(this.gameObject);

    }




    public void NextButton()
    {

    }
}
