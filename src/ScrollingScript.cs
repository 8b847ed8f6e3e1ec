/*
 * Each frame, the object moves by speed times direction, and the main camera optionally moves with
 * it. When looping is on, the sprite children act as tiles sorted left to right. The leftmost tile
 * moves past the rightmost one once it is left of the camera and reported not visible.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ScrollingScript : MonoBehaviour {
  public Vector2 speed = new Vector2 (2f, 2f);
  public Vector2 direction = new Vector2 (-1f, 0.0f);
  public bool isLinkedToCamera;
  public bool isLooping;
  private List<SpriteRenderer> backgroundPart;

  private void Start () {
    if (!this.isLooping)
      return;
    this.backgroundPart = new List<SpriteRenderer> ();
    for (int index = 0; index < this.transform.childCount; ++index) {
      SpriteRenderer component = this.transform.GetChild (index).GetComponent<SpriteRenderer> ();
      if (component != null)
        this.backgroundPart.Add (component);
    }
    // Sorting by x makes the first entry the leftmost tile.
    this.backgroundPart = this.backgroundPart.OrderBy (t => t.transform.position.x).ToList ();
  }

  private void Update () {
    // The product is taken per component. With the defaults it is (2·-1, 2·0), that is -2 units
    // per second in x.
    Vector3 movement = new Vector3 (this.speed.x * this.direction.x, this.speed.y * this.direction.y, 0.0f) * Time.deltaTime;
    this.transform.Translate (movement);
    if (this.isLinkedToCamera)
      Camera.main.transform.Translate (movement);
    if (!this.isLooping)
      return;
    SpriteRenderer firstSpriteRenderer = this.backgroundPart.FirstOrDefault ();
    // Recycling goes ahead only when the leftmost tile's x is below the camera's x and the
    // visibility check says it is off screen.
    if (firstSpriteRenderer == null || firstSpriteRenderer.transform.position.x >= Camera.main.transform.position.x || firstSpriteRenderer.IsVisibleFrom (Camera.main))
      return;
    SpriteRenderer lastSpriteRenderer = this.backgroundPart.LastOrDefault ();
    if (lastSpriteRenderer == null)
      return;
    Vector3 position = lastSpriteRenderer.transform.position;
    Vector3 size = lastSpriteRenderer.bounds.max - lastSpriteRenderer.bounds.min;
    // The tile is placed one width past the last tile. For example, a last tile at x=10 with a
    // width of 4 puts it at x=14.
    firstSpriteRenderer.transform.position = new Vector3 (position.x + size.x, firstSpriteRenderer.transform.position.y, firstSpriteRenderer.transform.position.z);
    this.backgroundPart.Remove (firstSpriteRenderer);
    // Moving the tile to the end keeps the list in left-to-right order.
    this.backgroundPart.Add (firstSpriteRenderer);
  }
}
