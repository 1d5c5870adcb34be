using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class PlayerController : MonoBehaviour
{
    public Camera cam;
    public float speed = 5f;
    public float jumpSpeed = 4f;
    public float gravity = 20f;

    private float vSpeed;
    private CharacterController controller;
    private MouseLook mouseLook = new MouseLook();

    // Use this for initialization
    private void Start()
    {
        mouseLook.Init(transform, cam.transform);
        controller = GetComponent<CharacterController>();
    }
	
	// Update is called once per frame
	private void Update ()
    {
	    // Skips look and movement while time is stopped, so the camera does not turn when paused.
	    if (Mathf.Abs(Time.timeScale) < float.Epsilon)
        {
            return;
        }
        mouseLook.LookRotation(transform, cam.transform);

        // Always moves along x and z axis
        Vector3 planeDirection = transform.forward;
        // The body only turns about y, so its forward keeps full length at any camera pitch.
        planeDirection.Set(transform.forward.x, 0, transform.forward.z);
        Vector3 planeRight = cam.transform.right;
        planeRight.Set(cam.transform.right.x, 0, cam.transform.right.z);

        // Keyboard inputs makes player move (adds to the current per frame position)
        Vector3 forwardMotion = planeDirection * Input.GetAxis("Vertical") + planeRight * Input.GetAxis("Horizontal");

        forwardMotion *= speed;

        // Jumping & gravity
        if (controller.isGrounded)
        {
            // Small number to always be grounded to prevent flickering between grounded and not grounded
            vSpeed = -1;

            // A jump is only possible while grounded, and replaces the -1 grounding speed.
            if (Input.GetButtonDown("Jump"))
            {
                vSpeed = jumpSpeed;
            }
        }

        // Gravity accumulates every frame; with gravity 20 and jumpSpeed 4 the rise lasts about
        // 0.2 s.
        vSpeed -= gravity * Time.deltaTime;
        forwardMotion.y = vSpeed;

        // Per frame added to physical position
        controller.Move(forwardMotion * Time.deltaTime);
    }
}
