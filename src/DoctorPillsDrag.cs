/*
 * Drives a draggable pill tool over the spot children of `pimples`. A press hides ToolPointer and
 * shows the spots and child 2, and dragging follows the mouse. Overlap of `pimpleCollider` with an
 * active spot poses the Patient at PillPosition, shows Pill and plays "DoctorPillAni" on the
 * Character. DropPill and PillFalse then animate and hide the pill, and OpenDrag resets the tool
 * after 3 s. Once every spot child has been hit, onComplete enables the next tool and destroys
 * this one.
 */
using UnityEngine;
using System.Collections;

public class DoctorPillsDrag : MonoBehaviour
{
    public GameObject ToolPointer;
    public GameObject NextTTool;
    public GameObject NextTToolPointer;
    /// <summary>
    /// Supplies the position and rotation that Patient is snapped to on a hit.
    /// </summary>
    public Transform PillPosition;
    public GameObject Patient, Pill, Character;
    public GameObject StarPart;
    

    public GameObject pimpleCollider;
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject pimples;
    
    /// <summary>
    /// Counts hits and is compared with the spot child count to detect completion.
    /// </summary>
    private int count;

    private bool isDrag;
    /// <summary>
    /// True from a hit until OpenDrag resumes, so presses and releases are ignored meanwhile.
    /// </summary>
    private bool iscollide;
    void OnMouseDown()
    {
        if (!iscollide)
        {
            ToolPointer.SetActive(false);
            isDrag = false;
            pimples.SetActive(true);

            gameObject.transform.GetChild(2).gameObject.SetActive(true);
            
            gameObject.GetComponent<DoctorScaleTo>().enabled = false;
            gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            
            // The offset between the tool and the cursor's world point is added back during the
            // drag so the tool doesn't jump.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }

    void OnMouseUp()
    {
        if (!iscollide)
        {
            ToolPointer.SetActive(true);
            pimples.SetActive(false);
            gameObject.GetComponent<DoctorScaleTo>().enabled = true;
            
            // This is the rest point, and OpenDrag reuses it.
            gameObject.transform.position = new Vector3(2.65f,1.15f, 0);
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

        // The loop tests only spots that are still active, using their BoxCollider world bounds.
        for (int i = 0; i < pimples.transform.childCount; i++)
        {
            if (pimples.transform.GetChild(i).gameObject.activeSelf)
            {

                if (pimpleCollider.GetComponent<BoxCollider>().bounds.Intersects(pimples.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
                {
                    isDrag = true;
                    iscollide = true;
                    pimples.SetActive(false);
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    Pill.SetActive(true);
                    // The Patient's Animator is disabled before the pose is copied from
                    // PillPosition, and PillFalse re-enables it.
                    Patient.GetComponent<Animator>().enabled = false;
                    Patient.transform.position = PillPosition.transform.position;
                    Patient.transform.rotation = PillPosition.transform.rotation;
                    // Timeline from a hit at 0 s: DropPill starts at 0.5 s, PillFalse runs at 1.0
                    // s, and OpenDrag resumes at 3 s.
                    Invoke("DropPill", 0.5f);
                    
                    Character.GetComponent<Animator>().enabled = true;
                    Character.GetComponent<Animator>().Play("DoctorPillAni");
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
        // Collapses child 1 to zero width instead of deactivating it.
        this.gameObject.transform.GetChild(1).gameObject.transform.localScale = new Vector3(0f, 1f, 1f);
        
        Pimple.SetActive(false);
        this.gameObject.transform.position = new Vector3(2.65f, 1.15f, 0);
        iTween.RotateTo(this.gameObject, new Vector3(0, 0, 0), 0.2f);
        iscollide = false;

        // With three spot children, onComplete runs after the third hit's 3 s wait.
        if (count == pimples.transform.childCount)
        {

            onComplete();
        }

    }

    public void DropPill()
    {
        // `islocal` makes the target relative to Pill's parent. The tween and the y-to-0 scale
        // both take 0.5 s, matching the Invoke delay below.
        iTween.MoveTo(Pill, iTween.Hash("x", -0.65f, "y", -0.9f, "time", .5f, "easetype", iTween.EaseType.linear,"islocal",true));
        iTween.ScaleTo(Pill, iTween.Hash("x", 0.3f, "y", 0f, "time", .5f, "easetype", iTween.EaseType.linear));
        Invoke("PillFalse",0.5f);
    }
    public void PillFalse()
    {
        // Hands the Patient back to its Animator once the pill has disappeared.
        Patient.GetComponent<Animator>().enabled = true;
        Pill.SetActive(false);
    }

    void onComplete()
    {

        isDrag = true;
        iscollide = true;
        gameObject.GetComponent<DoctorScaleTo>().enabled = false;
        // StarPart is only activated here; if it is already active, this call changes nothing.
        StarPart.SetActive(true);
        NextTToolPointer.SetActive(true);
        NextTTool.GetComponent<BoxCollider>().enabled = true;
        NextTTool.GetComponent<DoctorScaleTo>().enabled = true;
        Destroy(gameObject);
    }
}
