/*
 * On press, shrinks this object's box collider, shows child 1 in place of child 0, hides the left
 * arrow and swaps SkinTool for AdviceTool.
 */
using UnityEngine;

public class PillDrug : MonoBehaviour {

    public GameObject Hands;
    public GameObject Character;
    public GameObject leftArrow;

    public GameObject AdviceTool;
    public GameObject SkinTool;
    void OnMouseDown()
    {
        GetComponent<BoxCollider>().size = new Vector3(0.4f, 0.44f, 0f);
        // Child 0 is shown and then hidden again within this call, so only child 1 ends up
        // visible.
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        gameObject.transform.GetChild(1).gameObject.SetActive(false);

        leftArrow.SetActive(false);

        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        gameObject.transform.GetChild(1).gameObject.SetActive(true);

        AdviceTool.SetActive(true);
        SkinTool.SetActive(false);

    }
}
