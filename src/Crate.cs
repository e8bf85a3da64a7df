/*
 * A falling crate that joins the camera's tracked objects once it drops to cameraFocusHeight; on a
 * collision it folds its parachute, plays the fold sound and leaves camera tracking
 * removeFromCameraFocusTime seconds later.
 */
using System.Collections.Generic;
using UnityEngine;

public class Crate : MonoBehaviour
{
    public Parachute parachute;
    public AudioSource parachuteFold;
    public float cameraFocusHeight = 24f;
    public float removeFromCameraFocusTime = 2.5f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y <= cameraFocusHeight)
        {
            GameControl.Instance.ct.objectsToTrack.Add(gameObject);
            // Disabling ends the height check, so the crate is added to the tracked list only
            // once.
            enabled = false;
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (parachute != null)
        {
            parachute.Fold();
            parachuteFold.Play();
            Invoke("RemoveFromCameraFocus", removeFromCameraFocusTime);
        }
    }

    void RemoveFromCameraFocus()
    {

        GameControl.Instance.ct.objectsToTrack.Remove(gameObject);
    }
}
