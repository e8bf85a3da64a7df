using UnityEngine;

/// <summary>
/// Moves the object by factor times the camera's movement, so it seems further away (0: fixed in
/// the world, 1: fixed on screen).
/// </summary>
public class Parallax : MonoBehaviour
{
    public float factor = 0.5f;
    public Camera activeCamera;

    private Vector3 lastCameraPos;

    void Start()
    {
        if (activeCamera == null)
        {
            activeCamera = GameControl.Instance.c;
        }
        lastCameraPos = activeCamera.transform.position;
    }

    void LateUpdate()
    {
        Vector3 cameraPos = activeCamera.transform.position;
        transform.position += (cameraPos - lastCameraPos) * factor;
        lastCameraPos = cameraPos;
    }
}
