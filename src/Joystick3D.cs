/*
 * Turns touches into a virtual joystick: a touch that lands on the knob's collider claims that
 * finger, the knob follows it within radius of its parent, and Update converts the knob's local
 * offset into position, snapped to -1 or 1 on x past set thresholds. The saved "controls" setting
 * chooses between a locked pad placed on the dpad object and a free pad that jumps to a touch on
 * the left part of the screen. ResetJoystick releases the finger, recentres and hides the pad; it
 * runs when no touches remain or the tracked finger lifts.
 */
using UnityEngine;

[System.Serializable]
public class Joystick3D : MonoBehaviour
{

    public GameObject joystick;
    public GameObject bg;

    /// <summary>
    /// Components whose absolute value is below these are zeroed; with the default (0,0) nothing
    /// is.
    /// </summary>
    public Vector2 deadzone = new Vector2(0, 0);
    public float radius = 1.0f;
    public bool touched = false;
    public bool locked = false;
    public int controls = 1;
    public GameObject dpad;

    public Camera cam;

    public Collider joyCol;
    /// <summary>
    /// Finger that owns the knob, or -1 when none does.
    /// </summary>
    public int lastfingerid = -1;

    public Vector2 position;

    public float xClampMin;
    public float xClampMax;
    public float yClampMin;
    public float yClampMax;

    public virtual void Awake()
    {
        joyCol = (Collider)joystick.GetComponent(typeof(Collider));
        // Half the background scale on each axis, e.g. a scale x of 4 gives -2 to 2.
        xClampMin = -bg.transform.localScale.x / 2;
        xClampMax = bg.transform.localScale.x / 2;
        yClampMin = -bg.transform.localScale.y / 2;
        yClampMax = bg.transform.localScale.y / 2;
        // A missing key reads as 0, giving the free pad; values other than 0 and 1 leave locked
        // and the dpad renderer unchanged.
        controls = PlayerPrefs.GetInt("controls");
        if (controls == 0)
        {
            locked = false;
            dpad.gameObject.renderer.enabled = false;
        }
        if (controls == 1)
        {
            locked = true;
            dpad.gameObject.renderer.enabled = true;
        }
        ResetJoystick();
    }

    public virtual void OnEnable()
    {
        // Reads the setting again so a change made while disabled applies on re-enable.
        controls = PlayerPrefs.GetInt("controls");
        if (controls == 0)
        {
            locked = false;
            dpad.gameObject.renderer.enabled = false;
        }
        if (controls == 1)
        {
            locked = true;
            dpad.gameObject.renderer.enabled = true;
        }
        ResetJoystick();
    }


    public virtual void Disable()
    {
        gameObject.active = false;
    }

    public virtual void ResetJoystick()
    {
        lastfingerid = -1;

        // The free pad parks at a fixed world point; the locked one moves onto the dpad.
        if (!locked)
            bg.transform.position = new Vector3(-369.3f, 5, -23);

        if (locked)
        {
            bg.transform.position = dpad.transform.position;
            Color lockedBgColor = bg.transform.renderer.material.color;
            lockedBgColor.a = 1;
            bg.transform.renderer.material.color = lockedBgColor;

        }

        joystick.transform.localPosition = Vector3.zero;
        // Marks that the next frame with a tracked finger must show the pad again.
        touched = true;
        Color knobColor = joystick.transform.renderer.material.color;
        knobColor.a = 0;
        joystick.transform.renderer.material.color = knobColor;
        Color bgColor = bg.transform.renderer.material.color;
        bgColor.a = 0;
        bg.transform.renderer.material.color = bgColor;


    }

    public virtual void Update()
    {

        if (Input.touchCount == 0)
            ResetJoystick();

        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                bool tapped = false;

                if (touch.phase == TouchPhase.Began)
                {
                    // Only a touch's first frame is raycast, up to 2 units, and only a hit on the
                    // knob collider counts.
                    Ray ray = cam.ScreenPointToRay(touch.position);
                    RaycastHit hit = new RaycastHit();

                    //basic screen based left/right movement if not locked
                    if (touch.position.x < Screen.width * 0.45f && !locked)
                    {
                        Vector3 bgpos = cam.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 1));
                        bg.transform.position = bgpos;
                    }

                    // handle detection of joystick paddes
                    if (Physics.Raycast(ray, out hit, 2) && (hit.collider == joyCol))
                        tapped = true;
                }
                if (tapped)
                {
                    // A new tap on the knob takes ownership even from another finger.
                    if (lastfingerid == -1 || lastfingerid != touch.fingerId)
                        lastfingerid = touch.fingerId;
                }

                if (lastfingerid == touch.fingerId)
                {
                    //move the joystick touch pad to the current finger position
                    Vector3 joypos = cam.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 1));
                    joystick.transform.position = joypos;

                    // Runs once per grab: the knob is shown only on the free pad, the background
                    // on both.
                    if (touched)
                    {


                        if (!locked)
                        {
                            Color knobColor = joystick.transform.renderer.material.color;
                            knobColor.a = 1;
                            joystick.transform.renderer.material.color = knobColor;

                        }


                        Color bgColor = bg.transform.renderer.material.color;
                        bgColor.a = 1;
                        bg.transform.renderer.material.color = bgColor;
                        touched = false;
                    }
                    //always lock to the forwed plane of the main camera
                    joystick.transform.localPosition = new Vector3(joystick.transform.localPosition.x, joystick.transform.localPosition.y, 0);
                    // With radius 1, a local offset of (3,4,0) becomes (0.6,0.8,0).
                    joystick.transform.localPosition = Vector3.ClampMagnitude(joystick.transform.localPosition, radius);

                    if (touch.phase == TouchPhase.Ended | touch.phase == TouchPhase.Canceled)
                        ResetJoystick();
                }
            }
        }

        // Example: local x 0.5 over background width 2 gives 0.25, which the threshold below turns
        // into 1; y is doubled after dividing by height.
        position.x = joystick.transform.localPosition.x / bg.transform.localScale.x;
        position.y = joystick.transform.localPosition.y / (bg.transform.localScale.y) * 2;

        // Thresholds are uneven: right needs 0.2, left needs -0.3.
        if (position.x >= 0.2f)
            position.x = 1;
        if (position.x <= -0.3f)
            position.x = -1;

        float absX = Mathf.Abs(position.x);
        float absY = Mathf.Abs(position.y);

        if (absX < deadzone.x)
            position.x = 0;

        if (absY < deadzone.y)
            position.y = 0;

    }

}
