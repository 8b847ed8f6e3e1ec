/*
 * Drives a draggable picker tool over the spot children of `pimples`. A press shows EmptyPan and
 * the spots in place of ToolPan, and dragging follows the mouse. Overlap of `pimpleCollider` with
 * an active spot shows Woundskin and markerEffect, snaps the tool to a start point and slides it
 * to an end point over 1 s. After 1 s, OpenDrag hides the spot and returns the tool. After the
 * last spot child, onComplete restores ToolPan, hides markerEffect, enables the next tool and
 * destroys this one.
 */
using UnityEngine;
using System.Collections;

public class DoctorPickerDrag : MonoBehaviour
{
    /// <summary>
    /// A press shows EmptyPan in place of ToolPan, and a release or completion reverses that swap.
    /// </summary>
    public GameObject EmptyPan;
    public GameObject ToolPan;
    public GameObject nextButton;
    public GameObject Woundskin;
    public GameObject markerEffect;
    public GameObject NextTTool;
    public GameObject StarPart;
    

    public GameObject pimpleCollider;
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject pimples;
    public GameObject Patchremover, nextbutton;
    /// <summary>
    /// The number of treated spots. While it is zero, the first spot child is toggled on each press
    /// and release.
    /// </summary>
    private int count;

    private bool isDrag;
    /// <summary>
    /// Set on a hit and cleared at the end of OpenDrag, so the tool ignores presses and releases
    /// while it slides.
    /// </summary>
    private bool iscollide;
    void OnMouseDown()
    {
        if (!iscollide)
        {
        ToolPan.SetActive(false);
        EmptyPan.SetActive(true);
        isDrag = false;
        pimples.SetActive(true);

        if (count == 0)
        {
            pimples.transform.GetChild(0).gameObject.SetActive(true);
        }
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        gameObject.GetComponent<DoctorScaleTo>().enabled = false;
        // Unlike the other drag tools, this one is held at scale 1.
        gameObject.transform.localScale = new Vector3(1f, 1f, 1);
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        // Keeps the grab point under the cursor: OnMouseDrag adds this offset to the mouse's world
        // point.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }

    void OnMouseUp()
    {
        if (!iscollide)
        {
            ToolPan.SetActive(true);
            EmptyPan.SetActive(false);
            pimples.SetActive(false);
            if (count == 0)
            {
                pimples.transform.GetChild(0).gameObject.SetActive(false);
            }
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            gameObject.GetComponent<DoctorScaleTo>().enabled = true;
            // A release without a hit returns the tool to the rest point that OpenDrag also uses.
            gameObject.transform.position = new Vector3(-.56f,-2.36f, 0);
        }
    }

    void OnMouseDrag()
    {
        if (isDrag)
        {
            return;
        }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        for (int i = 0; i < pimples.transform.childCount; i++)
        {
            // Spots deactivated by OpenDrag are skipped, so each can count only once.
            if (pimples.transform.GetChild(i).gameObject.activeSelf)
            {

                // The hit test uses the axis-aligned world bounds of the two BoxColliders.
                if(pimpleCollider.GetComponent<BoxCollider>().bounds.Intersects(pimples.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
                {
                    // Woundskin is activated on every hit, and nothing in this script hides it
                    // again.
                    Woundskin.SetActive(true);
                    isDrag = true;
                    iscollide = true;
                    pimples.SetActive(false);
                    markerEffect.SetActive(true);

                    // The tool first jumps to (0.9288, 1.24). MoveTo then carries it linearly to
                    // (-0.42, -2.03) over 1 s, the same length as OpenDrag's wait.
                    gameObject.transform.position = new Vector3(0.9288F, 1.24f, 0f);
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    // Child 1 is shown for the stroke and hidden again in OpenDrag.
                    gameObject.transform.GetChild(1).gameObject.SetActive(true);

                    iTween.MoveTo(gameObject, iTween.Hash("x", -0.42f, "y", -2.03f, "time", 1f, "easetype", iTween.EaseType.linear));
                    count = count + 1;
                    StartCoroutine("OpenDrag", pimples.transform.GetChild(i).gameObject);
                }
            }
        }
    }

    IEnumerator OpenDrag(GameObject Pimple)
    {

        yield return new WaitForSeconds(1f);
        this.gameObject.GetComponent<DoctorScaleTo>().enabled = true;
        this.gameObject.transform.GetChild(1).gameObject.SetActive(false);
        Pimple.SetActive(false);
        // This reset happens after the 1 s MoveTo, so it sets the rest point rather than fighting
        // the tween.
        this.gameObject.transform.position = new Vector3(-.56f, -2.36f, 0);
        iTween.RotateTo(this.gameObject, new Vector3(0, 0, 0), 0.2f);
        iscollide = false;

        // Example: with four spot children, onComplete runs 1 s after the fourth hit.
        if (count == pimples.transform.childCount)
        {
           
            onComplete();
        }

    }

    void onComplete()
    {
        ToolPan.SetActive(true);
        ToolPan.transform.localScale = new Vector3(1, 1, 1);
        Destroy(ToolPan.GetComponent<DoctorScaleTo>());
        EmptyPan.SetActive(false);
        // markerEffect stays on between spots and is hidden only here.
        markerEffect.SetActive(false);
        isDrag = true;
        iscollide = true;
        StarPart.SetActive(false);
        // The off-then-on toggle makes StarPart run its enable handling again.
        StarPart.SetActive(true);
        gameObject.GetComponent<DoctorScaleTo>().enabled = false;
        NextTTool.GetComponent<BoxCollider>().enabled = true;
        nextButton.GetComponent<DoctorScaleTo>().enabled = true;
        Destroy(gameObject);
    }
}
