/*
 * Adapts the on-screen control layout to narrow screens once, at start. Below 800 pixels wide, it
 * keeps acc inside the right edge. It then places pitchDown, brake and raise from pitchUp and acc,
 * using pixel spacings scaled to the screen and converted to viewport fractions, with a stronger
 * scale below 480 pixels. At every screen size, each button's BaseButton then resets its rect.
 */
using UnityEngine;

public class PlayGameUIPosition : MonoBehaviour {

    public float pitchDistance = 95.0f;
    public float accDistance = 112.0f;
    public GameObject pitchUp;
    public GameObject pitchDown;
    public GameObject acc;
    public GameObject brake;
    public GameObject raise;

	// Use this for initialization
	void Start () 
    {
        if (Screen.width < 800)
        {
            if (Screen.width >= 480)
            {
                Vector3 temp = acc.transform.position;
                // pixelInset.width / Screen.width turns the button width into a viewport fraction,
                // so the right edge is kept at or left of 0.98.
                if (temp.x + acc.guiTexture.pixelInset.width / Screen.width > 0.98f)
                {
                    acc.transform.position = new Vector3(0.98f - acc.guiTexture.pixelInset.width / Screen.width, acc.transform.position.y, acc.transform.position.z);
                }
                // For a 600-pixel screen: 600 / 800 × 95 × 1.25 ≈ 89.06 pixels, an offset of 0.148
                // of the width. accDistance becomes 0.75 × 112 × 1.1 = 92.4 pixels.
                pitchDistance = Screen.width / 800.0f * pitchDistance *1.25f;
                pitchDown.transform.position = pitchUp.transform.position + new Vector3(pitchDistance / Screen.width, 0, 0);
                accDistance = Screen.width / 800.0f * accDistance *1.1f;
                brake.transform.position = acc.transform.position - new Vector3(accDistance / Screen.width, 0, 0);
                // raise is placed at a fixed fraction of the pitch spacing from the left edge,
                // with z set to 0.
                raise.transform.position = new Vector3(pitchDistance *0.35f/Screen.width,raise.transform.position.y,0);
            }
            else
            {
                Vector3 temp = acc.transform.position;
                if (temp.x + acc.guiTexture.pixelInset.width / Screen.width > 0.96f)
                {
                    acc.transform.position = new Vector3(0.96f - acc.guiTexture.pixelInset.width / Screen.width, acc.transform.position.y, acc.transform.position.z);
                }
                // Below 480 pixels, the spacings grow by 1.6 and 1.5 instead, and the right margin
                // widens to 0.96.
                pitchDistance = Screen.width / 800.0f * pitchDistance * 1.6f;
                pitchDown.transform.position = pitchUp.transform.position + new Vector3(pitchDistance / Screen.width, 0, 0);
                accDistance = Screen.width / 800.0f * accDistance  * 1.5f;
                brake.transform.position = acc.transform.position - new Vector3(accDistance / Screen.width, 0, 0);
                raise.transform.position = new Vector3(pitchDistance * 0.3f / Screen.width, raise.transform.position.y+0.06f, 0);
            }
        }

        // Runs for every screen size, after any moves above.
        resetRect(pitchUp);
        resetRect(pitchDown);
        resetRect(raise);
        resetRect(acc);
        resetRect(brake);
	}

    public void resetRect(GameObject obj)
    {
        // Objects without a BaseButton are skipped.
        BaseButton tempGUI = obj.GetComponent<BaseButton>();
        if (tempGUI != null)
            tempGUI.resetRect();
    }
}
