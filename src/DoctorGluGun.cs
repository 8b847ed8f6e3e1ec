/*
 * Drives a draggable glue tool that treats the spot objects under `pimples` one at a time.
 * Pressing the tool hides ToolPan and shows the spots, dragging moves the tool with the mouse, and
 * overlap of `pimpleCollider` with an active spot counts as a hit. A hit locks the tool, grows
 * GluEffect over 2 s and starts OpenDrag, which hides the spot and returns the tool to its rest
 * point. When `count` reaches the number of spot children, onComplete enables the next tool and
 * destroys this one. The flags `isDrag` and `iscollide` keep input from interfering while an
 * effect runs.
 */
using UnityEngine;
using System.Collections;

public class DoctorGluGun : MonoBehaviour
{
  /// <summary>
  /// EmptyPan and ToolPan swap while the tool is held: a press shows EmptyPan, and a release or
  /// completion shows ToolPan again.
  /// </summary>
  public GameObject EmptyPan;
  public GameObject ToolPan;
  public GameObject nextButton, GluEffect;
  public GameObject NextTTool;
  public GameObject StarPart;
  

  public GameObject pimpleCollider;
  private Vector3 screenPoint;
  private Vector3 offset;
  public GameObject pimples;
  public GameObject Patchremover, nextbutton;
  /// <summary>
  /// Counts the spots treated so far. It decides completion, and while it is zero the first spot
  /// child is toggled on each press and release.
  /// </summary>
  private int count;

  /// <summary>
  /// While true, OnMouseDrag does nothing. A hit or completion sets it, and each accepted press
  /// clears it.
  /// </summary>
  private bool isDrag;
  /// <summary>
  /// True from a hit until OpenDrag finishes, so press and release are ignored and the tool can't
  /// be grabbed or snapped back during the glue effect.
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
            gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Stores the gap between the tool and the cursor's world point so the drag keeps the
            // grab point. For example, a tool at (1,0) with the mouse at world (0.8,0.2) gives an
            // offset of (0.2,-0.2).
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
            // A release without a hit snaps the tool back to the same rest point that OpenDrag
            // uses.
            gameObject.transform.position = new Vector3(-1.7045f, -2.46f, 0);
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

        // Only active spot children are tested, and OpenDrag deactivates a treated spot, so each
        // spot can be hit once.
        for (int i = 0; i < pimples.transform.childCount; i++)
        {
            if (pimples.transform.GetChild(i).gameObject.activeSelf)
            {

                // The hit test compares the world-space axis-aligned bounds of the two
                // BoxColliders rather than relying on physics contact events.
                if (pimpleCollider.GetComponent<BoxCollider>().bounds.Intersects(pimples.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
                {
                    isDrag = true;
                    iscollide = true;
                    pimples.SetActive(false);

                    gameObject.transform.position = new Vector3(1.102f, 1.1f, 0f);
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    GluEffect.SetActive(true);
                    iTween.ScaleTo(GluEffect, iTween.Hash("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
                    count = count + 1;
                    // The coroutine is started by name and gets the hit spot, which it deactivates
                    // after the wait.
                    StartCoroutine("OpenDrag", pimples.transform.GetChild(i).gameObject);
                }
            }
        }

    }

    IEnumerator OpenDrag(GameObject Pimple)
    {

        yield return new WaitForSeconds(2f);
        this.gameObject.GetComponent<DoctorScaleTo>().enabled = true;
        Pimple.SetActive(false);
        this.gameObject.transform.position = new Vector3(-1.7045f, -2.46f, 0);
        iTween.RotateTo(this.gameObject, new Vector3(0, 0, 0), .2f);
        iscollide = false;

        // With three spot children, the third hit makes `count` 3, so onComplete runs once that
        // hit's 2 s wait ends.
        if (count == pimples.transform.childCount)
        {

            onComplete();
        }
    }

    void onComplete()
    {
        ToolPan.SetActive(true);
        ToolPan.transform.localScale = new Vector3(1, 1, 1);
        // Removing ToolPan's DoctorScaleTo after resetting its scale to 1 leaves the panel at full
        // size.
        Destroy(ToolPan.GetComponent<DoctorScaleTo>());
        EmptyPan.SetActive(false);
        isDrag = true;
        iscollide = true;
        // Deactivating and then reactivating StarPart makes it run its enable handling again even
        // if it was already active.
        StarPart.SetActive(false);
        StarPart.SetActive(true);
        gameObject.GetComponent<DoctorScaleTo>().enabled = false;
        NextTTool.GetComponent<BoxCollider>().enabled = true;
        nextButton.GetComponent<DoctorScaleTo>().enabled = true;
        // The tool destroys itself only after handing off to the next tool and button.
        Destroy(gameObject);
    }
}
