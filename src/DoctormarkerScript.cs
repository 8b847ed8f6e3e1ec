/*
 * Drives a drag tool for a treatment step in a Unity scene. Pressing the object shows the tool and
 * the pimple set, dragging makes the object follow the pointer, and touching an active pimple
 * plays the marker effect. Two seconds after that touch, OpenDrag hides the pimple and puts the
 * tool back at its rest position. The count field tallies handled pimples, and when it reaches the
 * number of pimple children, onComplete shows the wound skin, enables the next tool's collider and
 * destroys this object. The iscollide flag makes press and release do nothing while a hit is being
 * handled, and isDrag stops drag handling until the next press.
 */
using System.Collections;
using UnityEngine;

public class DoctormarkerScript : MonoBehaviour {
  public GameObject EmptyPan;
  public GameObject ToolPan;
  public GameObject nextButton;
  public GameObject Woundskin;
  public GameObject markerEffect;
  public GameObject NextTTool;
  public GameObject StarPart;
  public GameObject pimpleCollider;
  private Vector3 screenPoint;
  /// <summary>
  /// World-space gap between the object and the pointer at press time. Adding it back on each drag
  /// frame keeps the object from jumping to the pointer; for example, object at (1,2,0) and pointer
  /// at (0.5,2,0) gives (0.5,0,0).
  /// </summary>
  private Vector3 offset;
  public GameObject pimples;
  public GameObject Patchremover;
  public GameObject nextbutton;
  /// <summary>
  /// Number of pimples handled so far. It is compared with the pimple child count to detect the end
  /// of the step.
  /// </summary>
  private int count;
  /// <summary>
  /// Set on a hit so that later drag frames stop moving the tool, and cleared on the next press.
  /// </summary>
  private bool isDrag;
  /// <summary>
  /// True from a hit until OpenDrag ends.
  /// </summary>
  private bool iscollide;

  private void OnMouseDown () {
    if (!this.iscollide) {
      this.ToolPan.SetActive (false);
      this.EmptyPan.SetActive (true);
      this.isDrag = false;
      this.pimples.SetActive (true);
      // Only before the first hit is the first pimple child switched on here. Later presses rely
      // on each child's own active state.
      if (this.count == 0)
        this.pimples.transform.GetChild (0).gameObject.SetActive (true);
      this.gameObject.transform.GetChild (0).gameObject.SetActive (true);
      this.gameObject.GetComponent<MeshRenderer> ().enabled = true;
      this.gameObject.GetComponent<DoctorScaleTo> ().enabled = false;
      this.gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
      this.screenPoint = Camera.main.WorldToScreenPoint (this.gameObject.transform.position);
      this.offset = this.gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f));
    }
  }

  private void OnMouseUp () {
    if (!this.iscollide) {
      this.ToolPan.SetActive (true);
      this.EmptyPan.SetActive (false);
      this.pimples.SetActive (false);
      if (this.count == 0)
        this.pimples.transform.GetChild (0).gameObject.SetActive (false);
      this.gameObject.transform.GetChild (0).gameObject.SetActive (false);
      this.gameObject.GetComponent<MeshRenderer> ().enabled = false;
      this.gameObject.GetComponent<DoctorScaleTo> ().enabled = true;
      // Same fixed rest position that OpenDrag restores.
      this.gameObject.transform.position = new Vector3 (-1.7045f, -2.46f, 0.0f);
    }
  }

  private void OnMouseDrag () {
    if (!this.isDrag) {
      Vector3 mousePosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0.0f);
      Vector3 position = Camera.main.ScreenToWorldPoint (mousePosition) + this.offset;
      this.transform.position = position;
      for (int index = 0; index < this.pimples.transform.childCount; ++index) {
        // Inactive children are skipped, so pimples already hidden by OpenDrag cannot be hit
        // again.
        if (this.pimples.transform.GetChild (index).gameObject.activeSelf && this.pimpleCollider.GetComponent<BoxCollider> ().bounds.Intersects (this.pimples.transform.GetChild (index).GetComponent<BoxCollider> ().bounds)) {
          this.isDrag = true;
          this.iscollide = true;
          this.pimples.SetActive (false);
          this.markerEffect.SetActive (true);
          // The tool jumps to a fixed spot while its animation plays.
          this.gameObject.transform.position = new Vector3 (-1.1f, 2.42f, 0.0f);
          this.gameObject.transform.GetChild (0).gameObject.SetActive (false);
          this.gameObject.transform.GetChild (1).gameObject.SetActive (true);
          this.gameObject.GetComponent<Animator> ().enabled = true;
          ++this.count;
          // The coroutine is started by name with the touched pimple as its argument, so that
          // pimple is hidden only after the delay.
          this.StartCoroutine ("OpenDrag", this.pimples.transform.GetChild (index).gameObject);
        }
      }
    }
  }

  private IEnumerator OpenDrag (GameObject Pimple) {
    yield return new WaitForSeconds (2f);
    this.gameObject.GetComponent<DoctorScaleTo> ().enabled = true;
    this.gameObject.transform.GetChild (1).gameObject.SetActive (false);
    Pimple.SetActive (false);
    this.gameObject.transform.position = new Vector3 (-1.7045f, -2.46f, 0.0f);
    iTween.RotateTo (this.gameObject, new Vector3 (0.0f, 0.0f, 0.0f), 0.2f);
    this.iscollide = false;
    // For example, with three pimple children, the third finished hit calls onComplete.
    if (this.count == this.pimples.transform.childCount)
      this.onComplete ();
  }

  private void onComplete () {
    this.ToolPan.SetActive (true);
    this.ToolPan.transform.localScale = new Vector3 (1f, 1f, 1f);
    // Removes the scaling component from the tool panel after fixing its scale at one.
    Object.Destroy (this.ToolPan.GetComponent<DoctorScaleTo> ());
    this.EmptyPan.SetActive (false);
    this.Woundskin.SetActive (true);
    this.markerEffect.SetActive (false);
    this.isDrag = true;
    this.iscollide = true;
    this.StarPart.SetActive (false);
    // Turning it off and then on re-runs its activation even if it was already active.
    this.StarPart.SetActive (true);
    this.gameObject.GetComponent<DoctorScaleTo> ().enabled = false;
    this.NextTTool.GetComponent<BoxCollider> ().enabled = true;
    this.nextButton.GetComponent<DoctorScaleTo> ().enabled = true;
    // Removing this tool ends all further mouse handling for it.
    Object.Destroy (this.gameObject);
  }
}
