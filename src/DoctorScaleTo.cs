/*
 * Makes the object pulse by changing its x and y scale by Speed every frame. It shrinks until y
 * reaches ScaleDown, then grows until x reaches ScaleUp, and repeats.
 */
using UnityEngine;

public class DoctorScaleTo : MonoBehaviour
{
    /// <summary>
    /// Starts in the shrinking phase, and each switch sets one flag and clears the other.
    /// </summary>
    private bool isScalein=true;
    private bool isScaleOut;
    public float ScaleUp;
    public float ScaleDown;
    public float Speed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (isScalein)
        {
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x - Speed, gameObject.transform.localScale.y - Speed, 0);

            if (gameObject.transform.localScale.y <= ScaleDown)
            {
                isScalein = false;
                isScaleOut = true;
            }



        }
        // This is not an else, so on the frame shrinking ends the object also grows by Speed.
        if (isScaleOut)
        {
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x + Speed, gameObject.transform.localScale.y + Speed, 0);

            if (gameObject.transform.localScale.x>=ScaleUp)
            {
                isScalein = true;
                isScaleOut = false;
            }

        }

    }
}
