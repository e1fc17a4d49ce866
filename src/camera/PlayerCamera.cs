/*
 * Third-person follow camera that, on each frame, eases its yaw toward the target's yaw and its
 * height toward the target height plus an offset. It then sits distance units behind the target
 * and looks at it.
 */
using UnityEngine;
using System.Collections;
[AddComponentMenu("Camera/3RDPerson Camera")]
public class PlayerCamera : MonoBehaviour
{
	/// <summary>
	/// Static, so one value is shared by every instance; Cam writes it before starting cameraValue.
	/// </summary>
	public static float _height;
    public Transform target;
    public float distance = 15.0f;
    public float height = 5.0f;
    public float heightDamping = 3.0f;
    public float rotationDamping = 3.0f;
	public static float _distance = 0;



    void Start()
	{ 
        StartCoroutine(cameraValue());
	}

	/// <summary>
	/// The 0.05 second wait lets the statics be set before they are copied into distance and
	/// height.
	/// </summary>
	public IEnumerator cameraValue()
	{
        yield return new WaitForSeconds(0.05f);
        Debug.Log(_distance);
        distance = _distance;
        height = _height;
    }
    void Update()
    {
        if (target)
        {
            float wantedRotationAngle = target.eulerAngles.y;
            float wantedHeight = target.position.y + height;

            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;

            // Damping times deltaTime is the fraction of the gap closed per frame, for example 3
            // at 60 fps closes about 5%.
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            Vector3 pos = target.position;
            // Steps back from the target along the eased yaw only, so the camera's offset ignores
            // the target's pitch and roll.
            pos -= currentRotation * Vector3.forward * distance;
            pos.y = currentHeight;
            transform.position = pos;

            transform.LookAt(target);
        }
    } 
}
