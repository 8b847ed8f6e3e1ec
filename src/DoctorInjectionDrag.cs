/*
 * Drives a draggable injection tool that treats the spot children of `pimples`. A press hides
 * ToolPointer and shows the spots, and dragging follows the mouse. Overlap of `pimpleCollider`
 * with an active spot locks the tool, shows `injection` and plays the Character's
 * "DoctorInjection" animation. After 3 s, OpenDrag hides the spot and resets the tool. Once every
 * spot child has been hit, onComplete shows the next tool's pointer, enables its collider and
 * scaling, and destroys this tool.
 */
using UnityEngine;
using System.Collections;

public class DoctorInjectionDrag : MonoBehaviour
{
    /// <summary>
    /// Hidden while the tool is held and shown again on a release without a hit.
    /// </summary>
    public GameObject ToolPointer;
    public GameObject NextTTool;
    public GameObject NextTToolPointer;
    public GameObject injection;
    public GameObject Character;
    public GameObject StarPart;
    

    public GameObject pimpleCollider;
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject pimples;
    public GameObject Patchremover, nextbutton;
    /// <summary>
    /// Counts hits. Completion happens when it equals the spot child count.
    /// </summary>
    private int count;

    private bool isDrag;
    /// <summary>
    /// Set from a hit until OpenDrag ends, which makes OnMouseDown and OnMouseUp no-ops during the
    /// injection.
    /// </summary>
    private bool iscollide;
    void OnMouseDown()
    {
        if (!iscollide)
        {
            ToolPointer.SetActive(false);
            isDrag = false;
            pimples.SetActive(true);

            // Until the first hit, the first spot child is re-enabled on press and disabled again on
            // release; after it, a treated spot stays hidden.
            if (count == 0)
            {
                pimples.transform.GetChild(0).gameObject.SetActive(true);
            }
            // Child 1 is shown on press. This script never deactivates it; OpenDrag instead
            // collapses its x scale to 0.
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            gameObject.GetComponent<DoctorScaleTo>().enabled = false;
            gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // The offset between the tool and the cursor's world point lets OnMouseDrag move the
            // tool without its pivot jumping to the cursor.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }

    void OnMouseUp()
    {
        if (!iscollide)
        {


            ToolPointer.SetActive(true);


            pimples.SetActive(false);
            if (count == 0)
            {
                pimples.transform.GetChild(0).gameObject.SetActive(false);
            }
            gameObject.GetComponent<DoctorScaleTo>().enabled = true;
            // This is the rest point, and OpenDrag restores the same one.
            gameObject.transform.position = new Vector3(2.65f, 1.15f, 0);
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
            if (pimples.transform.GetChild(i).gameObject.activeSelf)
            {

                // Overlap is tested between the BoxCollider bounds in world space, and only for
                // spots that are still active.
                if (pimpleCollider.GetComponent<BoxCollider>().bounds.Intersects(pimples.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
                {
                    isDrag = true;
                    iscollide = true;
                    pimples.SetActive(false);
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    injection.SetActive(true);
                    // Injectionfalse hides `injection` after 1.5 s. OpenDrag hides it again at 3
                    // s, so it stays hidden either way.
                    Invoke("Injectionfalse", 1.5f);
                    // The Animator is enabled before Play so the state runs even if the component
                    // was switched off.
                    Character.GetComponent<Animator>().enabled = true;
                    Character.GetComponent<Animator>().Play("DoctorInjection");
                    count = count + 1;
                    StartCoroutine("OpenDrag", pimples.transform.GetChild(i).gameObject);
                }
            }
        }

    }

    IEnumerator OpenDrag(GameObject Pimple)
    {

        yield return new WaitForSeconds(3f);
        this.gameObject.GetComponent<DoctorScaleTo>().enabled = true;
        // An x scale of 0 makes child 1 invisible while leaving it active.
        this.gameObject.transform.GetChild(1).gameObject.transform.localScale = new Vector3(0f, 1f, 1f);
        injection.SetActive(false);
        Pimple.SetActive(false);
        this.gameObject.transform.position = new Vector3(2.65f, 1.15f, 0);
        iTween.RotateTo(this.gameObject, new Vector3(0, 0, 0), 0.2f);
        iscollide = false;

        // Example: with two spot children, the second hit's coroutine calls onComplete after its 3
        // s wait.
        if (count == pimples.transform.childCount)
        {

            onComplete();
        }

    }

    /// <summary>
    /// Called by name through Invoke from OnMouseDrag.
    /// </summary>
    public void Injectionfalse()
    {
        injection.SetActive(false);
    }
    void onComplete()
    {

        isDrag = true;
        iscollide = true;
        StarPart.SetActive(false);
        StarPart.SetActive(true);
        // The next tool becomes usable here: its pointer shows, its collider can receive mouse
        // events, and its scaling is enabled.
        NextTToolPointer.SetActive(true);
        gameObject.GetComponent<DoctorScaleTo>().enabled = false;
        NextTTool.GetComponent<BoxCollider>().enabled = true;
        NextTTool.GetComponent<DoctorScaleTo>().enabled = true;
        Destroy(gameObject);
    }
}
