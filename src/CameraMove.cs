/*
 * Orbits a camera around a target using ControlFreak2 input. The mouse axes turn yaw and pitch,
 * the scroll wheel changes distance, and OrbitSettings holds the limits and damping. OnEnable
 * seeds the angles and distance from the current state. LateUpdate then moves the camera after the
 * other updates, so it follows the target's final position for the frame.
 */
using UnityEngine;

[System.Serializable]
public class OrbitSettings
{
    public float distance = 10f;
    [Space(5)]
    public float horizontalSpeed = 5f;
    public float verticalSpeed = 2.5f;
    public float distanceSpeed = 10f;
    [Space(5)]
    public float minVerticalAngle = -20f;
    public float maxVerticalAngle = 80f;
    public float minDistance = 5f;
    public float maxDistance = 50f;
    [Space(5)]
    public float orbitDamping = 4f;
    public float distanceDamping = 4f;
}


public class CameraMove : MonoBehaviour
{
    public Transform target;
    private Transform m_transform;

    private float m_orbitX = 0f;
    private float m_orbitY = 0f;
    /// <summary>
    /// Eased distance that trails orbitSettings.distance, which is the target value.
    /// </summary>
    private float m_orbitDistance = 0f;

    public OrbitSettings orbitSettings = new OrbitSettings();


    void OnEnable()
    {
        m_transform = GetComponent<Transform>();
        InitializeMouseOrbit();
    }

    void LateUpdate()
    {
        DoMouseOrbit();
    }

    private void InitializeMouseOrbit()
    {
        m_orbitDistance = orbitSettings.distance;

        // Seeds yaw from the y angle and pitch from the x angle, so enabling doesn't make the view
        // jump.
        Vector3 angles = m_transform.eulerAngles;
        m_orbitX = angles.y;
        m_orbitY = angles.x;
    }

    private void DoMouseOrbit()
    {
        if (target == null)
        {
            return;
        }

        m_orbitX += ControlFreak2.CF2Input.GetAxis("Mouse X") * orbitSettings.horizontalSpeed;
        m_orbitY -= ControlFreak2.CF2Input.GetAxis("Mouse Y") * orbitSettings.verticalSpeed;
        // Scrolling writes straight into orbitSettings.distance, so the settings value changes at
        // runtime and re-enabling starts from it.
        orbitSettings.distance -= ControlFreak2.CF2Input.GetAxis("Mouse ScrollWheel") * orbitSettings.distanceSpeed;

        // By default pitch is clamped to -20..80 and distance to 5..50. Yaw has no bounds.
        m_orbitY = Mathf.Clamp(m_orbitY, orbitSettings.minVerticalAngle, orbitSettings.maxVerticalAngle);
        orbitSettings.distance = Mathf.Clamp(orbitSettings.distance, orbitSettings.minDistance, orbitSettings.maxDistance);

        // The damping is a rate per second, so with the default of 4 the distance eases toward
        // its target rather than snapping.
        m_orbitDistance = Mathf.Lerp(m_orbitDistance, orbitSettings.distance, orbitSettings.distanceDamping * Time.deltaTime);

        // orbitDamping*2 is 8 a second by default, so rotation eases toward the input angles.
        m_transform.rotation = Quaternion.Slerp(m_transform.rotation, Quaternion.Euler(m_orbitY, m_orbitX, 0), orbitSettings.orbitDamping*2 * Time.deltaTime);
        // Places the camera behind the target along the camera's own facing. At distance 10 with
        // no rotation it sits at target + (0, 0.25, -10).
        m_transform.position = target.position + m_transform.rotation * new Vector3(0f, 0.25f, -m_orbitDistance);
    }

}
