/*
 * Third-person follow camera whose heading comes from the direction the target is actually moving,
 * measured from its position change between frames. It falls back to the target's own yaw when
 * followVelocity is off. Each frame it eases its yaw and height toward those wanted values, places
 * itself distance units behind the target and looks at it. Distance and height come from statics
 * that are copied in after a 0.05 second wait when cameraValue runs.
 */
using UnityEngine;
using System.Collections;
[AddComponentMenu("Camera/3RDPerson Camera")]
public class PlayerCameraATM : MonoBehaviour
{
	public static float _distance;
	public static float _height;
    public Transform target;
    GameObject Player_2;

    public float distance = 15.0f;
    public float height = 5.0f;
    public float heightDamping = 3.0f;
    public float rotationDamping = 3.0f;
    public bool followVelocity = true;
    public float velocityDamping = 5.0f;

    /// <summary>
    /// Target position on the previous frame, used to derive velocity.
    /// </summary>
    private Vector3 lastPos = Vector3.zero;
    private Vector3 currentVelocity = Vector3.zero;

    private float wantedRotationAngle;
    public bool reset = true;
    public static bool changeTransform;

    void Start()
	{
		changeTransform = false;
        StartCoroutine( cameraValue());

    }

	public IEnumerator cameraValue()
	{
        yield return new WaitForSeconds(0.05f);
        distance = _distance;
        height = _height;
	}

    void Update()
    {
        // The first Update seeds the previous position, heading and a forward velocity, so the
        // first frame has something to difference and lerp from.
        if (reset)
        {
            lastPos = target.position;
            wantedRotationAngle = target.eulerAngles.y;
            currentVelocity = target.forward * 2.0f;

            reset = false;
        }

        // Velocity is displacement over frame time, with y zeroed so climbs and drops do not
        // change the heading.
        Vector3 velocity = (target.position - lastPos) / Time.deltaTime;
        velocity.y = 0;

        // Below 1 unit per second the old heading is kept, so a nearly still target does not spin
        // the camera; moving purely along +x gives Atan2(x, 0), which is 90 degrees.
        if (velocity.magnitude > 1.0f)
        {
            currentVelocity = Vector3.Lerp(currentVelocity, velocity, velocityDamping * Time.deltaTime);

            wantedRotationAngle = Mathf.Atan2(currentVelocity.x, currentVelocity.z) * Mathf.Rad2Deg;
        }

        lastPos = target.position;

        // Without velocity following, the target's own yaw replaces the computed heading.
        if (!followVelocity)
        {
            wantedRotationAngle = target.eulerAngles.y;
        }

        if (target)
        {
            float wantedHeight = target.position.y + height;

            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;

            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            Vector3 pos = target.position;
            pos -= currentRotation * Vector3.forward * distance;
            pos.y = currentHeight;
            transform.position = pos;

            transform.LookAt(target);

		}
	}
}
