/*
 * Drives a character with gravity, keyboard or on-screen joystick movement, and camera rotation
 * input. Awake makes sure a child named pivot exists at piovtPosition and points a TPCamera on the
 * main camera at it. Update then applies gravity, keyboard movement and mouse camera input each
 * frame, while the joystick path goes through the public MoveIng and MoveStop. Both paths turn the
 * character with CoverLookAt, which makes directions relative to the camera, and both stop once
 * Death sets isDead.
 */
using UnityEngine;

/// <summary>
/// Player Controller
/// Move reference ThirdPersonController
/// Camera reference TPCamera
/// </summary>
[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(CharacterController))]
public class PersonController : MonoBehaviour {

    public float gravity {
        get => m_Gravity;
        set {
            if (m_Gravity != value) {
                m_Gravity = value;
            }
        }
    }

    public Vector3 piovtPosition {
        get => m_PiovtPosition;
        set {
            if (m_PiovtPosition != value) {
                m_PiovtPosition = value;
            }
        }
	}

	private void Awake() {
		// The pivot must exist before the camera setup below, which looks it up by name as its
		// target.
		var objTrans = transform.Find("pivot");
		if (objTrans == null) {
			//if there is no object as pivot,we need to create it
			var obj = new GameObject("pivot");
			obj.transform.parent = transform;
			obj.transform.localPosition = piovtPosition;
		} else {
			//update objTrans position whith pivotPosition
            objTrans.localPosition = piovtPosition;
		}

        //set up camera
		var camera = GameObject.Find("Main Camera");
		if (camera == null) {
			camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
            // The depth texture mode is set only on a camera created here, not on one that already
            // exists.
            camera.AddComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
			m_TPCamera = camera.AddComponent<TPCamera>();
            m_TPCamera.CameraStateList = Resources.Load<TPCameraListData>("TPCameraListData");
            m_TPCamera.target = transform.Find("pivot");
			if (m_TPCamera.target == null) {
				Debug.LogError("set null to tpCamera");
			}
		}
		else {
			camera.tag = "MainCamera";
			m_TPCamera = camera.GetComponent<TPCamera>();
            if (m_TPCamera == null)
            {
                m_TPCamera = camera.AddComponent<TPCamera>();
            }
            m_TPCamera.target = transform.Find("pivot");
            m_TPCamera.enabled = true;
            if (m_TPCamera.target == null)
            {
                Debug.LogError("set null to tpCamera");
            }
        }
        m_CharacterController = GetComponent<CharacterController>();
        m_CharacterController.radius = 0.00001f;
    }

    void Start () {
        Cursor.visible = true;
	}

    void Update () {
        if (isDead) return;

        // Gravity is a constant downward speed of m_Gravity units per second, not an acceleration;
        // at 5 the character sinks 5 units each second until the controller meets something.
        m_CharacterController.Move(new Vector3(0,-1,0) * Time.deltaTime * m_Gravity);

        //Joy stick

        if (Input.GetButton("Vertical") || Input.GetButton("Horizontal")) {
            float v = Input.GetAxis("Vertical");
            float r = Input.GetAxis("Horizontal");
            // The look target is the position offset by the axes; for example, holding right gives
            // an offset of (1,0,0), which CoverLookAt turns into a heading relative to the camera.
            CoverLookAt(new Vector3(transform.position.x + r, transform.position.y, transform.position.z + v));
            // Keyboard movement runs at 0.3 times speed, while MoveIng uses 2 times speed.
            m_CharacterController.Move(transform.forward * Time.deltaTime * speed*0.3f);
            transform.GetComponent<FightAnimator>().PlayDAnim("run");
        }

        if (Input.GetButtonUp("Vertical") || Input.GetButtonUp("Horizontal")) {
            transform.GetComponent<FightAnimator>().PlayAnim("idle", "idle");
        }

        // Keypad plus and minus change speed in steps of 5. Minus applies only above 5, so from
        // the default 2 speed goes to 7 and back to 2 but never lower.
        if (Input.GetKeyDown(KeyCode.KeypadPlus)) {
            speed += 5;
        }
        if (Input.GetKeyDown(KeyCode.KeypadMinus)&& speed > 5) {
            speed -= 5;
        }
        

        //镜头控制
        CameraInput();
    }
    [SerializeField]
    private ETCJoystick joystick;
    public void MoveStart() {

    }
    [SerializeField]
    float speed = 2;
    public void MoveIng() {
        if (isDead) return;

        // axisX feeds the world x offset and axisY the z offset; when both are zero the character
        // neither turns nor moves.
        float v = joystick.axisX.axisValue;
        float r = joystick.axisY.axisValue;
        if (v != 0 || r != 0)
        {
            CoverLookAt(transform.position + new Vector3(v, 0, r));
            m_CharacterController.Move(transform.forward * Time.deltaTime * speed * 2);
            transform.GetComponent<FightAnimator>().PlayDAnim("run");
        }
    }
    public void MoveStop()
    {
        if (isDead) return;
        transform.GetComponent<FightAnimator>().PlayAnim("idle", "idle");
    }

	
    public void Death() {

        isDead = true;
        transform.GetComponent<FightAnimator>().PlayAnim("death", "death");
    }

    /// <summary>
    /// Turns the character toward target as seen through the main camera, keeping only yaw. q1
    /// rotates forward onto the direction, and q2 rolls about that direction so its up follows
    /// world up; for a level direction this angle is about 0. The camera rotation is then combined
    /// in, so a direction of (0,0,1) yields the camera's own yaw. Keeping only the y Euler angle
    /// means camera pitch never tilts the body.
    /// </summary>
    public void CoverLookAt( Vector3 target)
    {
        Vector3 forward = target - transform.position;
        Quaternion q1 = Quaternion.FromToRotation(Vector3.forward, forward);
        Vector3 q1_forward = q1 * Vector3.forward;
        Vector3 currentUp = Vector3.up;
        float dot = Vector3.Dot(q1_forward, currentUp);
        Vector3 actualUp = currentUp - q1_forward * dot;
        actualUp.Normalize();
        Vector3 q1_up = q1 * Vector3.up;
        Quaternion q2 = Quaternion.AngleAxis(Mathf.Acos(Vector3.Dot(actualUp, q1_up)) * Mathf.Rad2Deg, q1_forward);
        Quaternion CameraRot = Camera.main.transform.rotation;
        Quaternion finalRot = q2 * q1 * CameraRot;
        transform.eulerAngles = new Vector3(0, finalRot.eulerAngles.y, 0);
    }


    private void CameraInput()
    {

        // Holding either mouse button rotates the camera by the mouse deltas. When touches are
        // present, only a moving last touch does so, so a resting finger leaves the camera still.
        if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(Input.touchCount - 1).phase != TouchPhase.Moved)
                {
                    return;
                }
            }
            TPCamera.Instance.SetRotation(new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")));
        }
    }

    [HideInInspector]
    [SerializeField]
    private float m_Gravity = 5f;

    [SerializeField]
    private Vector3 m_PiovtPosition = new Vector3(0,-04.0f,0);

	CharacterController m_CharacterController;

	public Animator animator;

    private TPCamera m_TPCamera;

    private GameObject joystickObject;
    private GameObject touchObject;

    private bool isDead;
}
