// Stand-in for 2D Toolkit's tk2dSprite: a sprite component that keeps the colour it is given.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color { get; set; } = Color.white;
}
