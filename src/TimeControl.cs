using UnityEngine;

/// <summary>
/// Stops time for a hit-stop or until unfrozen. A hit-stop never ends a freeze.
/// </summary>
public class TimeControl : MonoBehaviour
{
    private float pauseTimer;
    private bool frozen;

    void Start()
    {
        // A fight starts running even when the last one ended frozen, as Retry loads straight in.
        UnfreezeTime();
    }

    /// <summary>
    /// Stops time for the given real seconds.
    /// </summary>
    public void PauseTime(float seconds)
    {
        Time.timeScale = 0;
        pauseTimer = seconds;
    }

    /// <summary>
    /// Stops time until UnfreezeTime.
    /// </summary>
    public void FreezeTime()
    {
        Time.timeScale = 0;
        frozen = true;
    }

    public void UnfreezeTime()
    {
        Time.timeScale = 1;
        frozen = false;
        pauseTimer = 0;
    }

    void Update()
    {
        if (pauseTimer > 0)
        {
            pauseTimer -= Time.unscaledDeltaTime;
            if (pauseTimer <= 0 && !frozen)
            {
                Time.timeScale = 1;
            }
        }
    }
}
