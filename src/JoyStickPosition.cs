/*
 * Drags an on-screen joystick knob by following the first touch and keeps it within 50 units of
 * its local origin. DragControl and DragEnd set the drag flag, and Update reads it every frame:
 * while dragging it adds each frame's touch movement to the knob, otherwise it recenters the knob
 * and re-arms firstTouch.
 */
using UnityEngine;
using UnityEngine.UI;

public class JoyStickPosition : MonoBehaviour 
{
    RectTransform recTransf; 
    private Vector2 prevTouchPosition;
    bool firstTouch = true;
    bool drag = false;

	// Use this for initialization
	void Start () 
    {
        recTransf = GetComponent<RectTransform>(); // ref to witdget   
	}
	
    void JoyStickControl()
    {
        float a = transform.localPosition.x;
        float b = transform.localPosition.y;

        // Compares the squared length with 50 squared, so no square root is needed; scaling both
        // axes by 1/sqrt(l) puts the knob on the 50 circle, e.g. (60,80) gives l=4 and becomes
        // (30,40).
        float c = a*a + b*b;
        if (c > 50 * 50)
        {
            float l = c / (50*50);
            float signA = (a>0) ? 1 : -1;
            float signB = (b > 0) ? 1 : -1;
            a = Mathf.Sqrt(a * a / l) * signA;
            b = Mathf.Sqrt(b * b / l) * signB;
            transform.localPosition = new Vector3(a, b, 0);
        }
    }

    public void DragControl()
    {
        drag = true;
    }

    public void DragEnd()
    {

        drag = false;
    }

	// Update is called once per frame
	void Update () 
    {
        if (drag)
        {
            Vector2 newPosition = Input.GetTouch(0).position;

            if (!firstTouch)
            {
                Vector2 difference = newPosition - prevTouchPosition;
                recTransf.transform.localPosition += new Vector3(difference.x, difference.y, 0);
                JoyStickControl();
            }
            else firstTouch = false;
            prevTouchPosition = newPosition;
        }
        else
        {
            Debug.Log("DragEnd");
            recTransf.transform.localPosition = Vector3.zero;
            firstTouch = true;
        }
    }
}
