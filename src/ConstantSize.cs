/*
 * Scales the object in step with the camera's orthographic size relative to its value at Start, so
 * the object keeps a steady on-screen size as the camera zooms. LateUpdate reads the size after
 * that frame's Update calls.
 */
using UnityEngine;

public class ConstantSize : MonoBehaviour {

    public Camera activeCamera;

    private float originalZoom;
    private Vector3 originalScale;

	// Use this for initialization
	void Start () {

        originalScale = transform.localScale;
        if (activeCamera == null)
        {
            activeCamera = GameControl.Instance.c;
        }
        originalZoom = activeCamera.orthographicSize;
	}
	
	// Update is called once per frame
	void LateUpdate () {

        transform.localScale = originalScale * (activeCamera.orthographicSize / originalZoom);
	}
}
