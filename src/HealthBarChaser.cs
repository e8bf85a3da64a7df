/*
 * Provides a trailing health value for a bound ProgressBar. While the combo bar is below 99%, the
 * value slides down toward the health bar at speed per second. If the value falls too far below
 * health, it jumps back up.
 */
using UnityEngine;

public class HealthBarChaser : MonoBehaviour, ProgressBar.IProgressionable
{
    public ProgressBar progressBar;
    public HealthBar healthBar;
    public ProgressBar comboBar;

    public float speed = 0.2f;

    float percentage = 1;
    public float Percentage
    {
        get
        {
            return percentage;
        }
    }

    void Start()
    {
        progressBar.Bind(this);
    }

    void Update()
    {
        if (comboBar.Percentage <= 0.99f && percentage > healthBar.Percentage - 0.0025f)
        {
            // The step is capped at the remaining gap, so the value settles 0.0025 below health.
            // For example, with health 0.5 and speed 0.2, it drops from 1 by 0.2 per second and
            // stops at 0.4975.
            percentage -= Mathf.Min(Time.deltaTime * speed, (percentage - (healthBar.Percentage - 0.0025f)));
        }
        else if (percentage < healthBar.Percentage - 0.005f)
        {
            // When health rises, the trail snaps to just under it instead of animating.
            percentage = healthBar.Percentage - 0.005f;
        }
    }
}
