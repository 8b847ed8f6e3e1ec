/*
 * Raises the tk2dSprite's alpha by alphaRate each frame while FadingIn is set. Once alpha reaches
 * 1, it clears FadingIn and disables this component.
 */
using UnityEngine;

public class DoctorFadeInOut : MonoBehaviour {

    public bool FadingOut, FadingIn;
    public float alphaRate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	  if (FadingIn)
        { 
            GetComponent<tk2dSprite>().color = new Color(GetComponent<tk2dSprite>().color.r, GetComponent<tk2dSprite>().color.g, GetComponent<tk2dSprite>().color.b, GetComponent<tk2dSprite>().color.a + alphaRate);
            Debug.Log(GetComponent<tk2dSprite>().color.a + alphaRate);
            // The rate applies per frame, so the fade length depends on frame rate. For example, a
            // rate of 0.02 takes 50 frames to go from alpha 0 to 1.
            if (GetComponent<tk2dSprite>().color.a >= 1f)
            {
               GetComponent<DoctorFadeInOut>().enabled = false;
                FadingIn = false;
            }
        }
	}
		}
