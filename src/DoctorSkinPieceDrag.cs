/*
 * Lets the player drag a tool onto pimples. Pressing shows the drag visuals and stops the tool
 * pulsing. Dragging moves the tool with the pointer and tests it against each active pimple, and
 * releasing puts it back at its rest spot. The first overlap locks the tool in place, and half a
 * second later onComplete moves on to the next popup.
 */
using UnityEngine;

public class DoctorSkinPieceDrag : MonoBehaviour
{
	public GameObject NextpopUp;
	public GameObject baloonPart;
	public GameObject AfterCotton;
	public GameObject EmptyPan;
	public GameObject ToolPan;
	private Vector3 screenPoint;
	private Vector3 offset;
	public GameObject pimples;
	public GameObject StarPart;
	public GameObject pimpleCollider;
	public GameObject nextbutton;
	int count;
	/// <summary>
	/// isDrag stops drag updates. iscollide is set by a hit, and from then on pressing and
	/// releasing do nothing.
	/// </summary>
	bool isDrag;
	bool iscollide;
	void OnMouseDown()
	{
		if(!iscollide){
			ToolPan.SetActive (false);
			EmptyPan.SetActive (true);
			isDrag = false;
			pimples.SetActive (true);
			pimples.transform.GetChild (0).gameObject.SetActive (true);
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
			gameObject.GetComponent<MeshRenderer> ().enabled = true;
			gameObject.GetComponent<DoctorScaleTo> ().enabled = false;
			gameObject.transform.localScale = new Vector3 (1, 1, 1);
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);

		
			// Keeps the gap between the pointer's world point and the object, so the object does
			// not jump under the pointer while dragging.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
		}

	}
	void OnMouseUp()
	{
		if(!iscollide){
			ToolPan.SetActive (true);
			EmptyPan.SetActive (false);
			pimples.SetActive (false);
			pimples.transform.GetChild (0).gameObject.SetActive (false);
			gameObject.transform.GetChild (0).gameObject.SetActive (false);
			gameObject.GetComponent<MeshRenderer> ().enabled = false;
			gameObject.GetComponent<DoctorScaleTo> ().enabled = true;
			// Goes back to a fixed rest position when released without a hit.
			gameObject.transform.position = new Vector3 (1.831f, -2.35f, 0);
		}
	}
	void OnMouseDrag()
	{
		if (isDrag) {
			return;
		}
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x,Input.mousePosition.y,0);
		Vector3 curPosition=Camera.main.ScreenToWorldPoint(curScreenPoint)+offset;
		transform.position = curPosition;
		for(int i=0;i<pimples.transform.childCount;i++){
		if (pimples.transform.GetChild (i).gameObject.activeSelf) {
			// A hit needs the child to be active and its box collider bounds to overlap
			// pimpleCollider's bounds.
			if (pimpleCollider.GetComponent<BoxCollider> ().bounds.Intersects (pimples.transform.GetChild (i).GetComponent<BoxCollider> ().bounds)) {
				isDrag = true;
				iscollide=true;
				pimples.SetActive (false);
				gameObject.transform.position = new Vector3 (0.49f, 1.7f, 0);
				gameObject.transform.GetChild (0).gameObject.SetActive (false);
					Invoke ("onComplete",0.5f);
				}
			}
		}

	}
	void onComplete(){
		AfterCotton.SetActive (false);
		NextpopUp.SetActive (true);
		baloonPart.SetActive (true);
		ToolPan.SetActive (true);
		ToolPan.transform.localScale = new Vector3 (1f, 1f, 1f);
		Destroy (ToolPan.GetComponent<DoctorScaleTo> ());
		EmptyPan.SetActive (false);
		isDrag = true;
		iscollide=true;

		StarPart.SetActive (false);
		// Turning StarPart off and then on runs its enable handling again, even if it was already
		// active.
		StarPart.SetActive (true);
		gameObject.GetComponent<DoctorScaleTo> ().enabled = false;
	}
}
