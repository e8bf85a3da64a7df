using UnityEngine;

/// <summary>
/// Shakes the camera it sits on around its parent for shakeTime, fading out. The strengths are
/// how far the camera may stray.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public float perkStrength = 0.1f;
    public float perkHeavyStrength = 0.3f;
    public float bombStrength = 0.6f;
    public float crateStrength = 0.15f;
    public float shakeTime = 0.3f;

    private float strength;
    private float timer;

    public void PerkShake()
    {
        Shake(perkStrength);
    }

    public void PerkShakeHeavy()
    {
        Shake(perkHeavyStrength);
    }

    public void BombShake()
    {
        Shake(bombStrength);
    }

    public void CrateShake()
    {
        Shake(crateStrength);
    }

    void Shake(float strength)
    {
        this.strength = strength;
        timer = shakeTime;
    }

    void Update()
    {
        if (timer <= 0)
        {
            return;
        }
        timer -= Time.deltaTime;
        Vector2 offset = Random.insideUnitCircle * strength * Mathf.Max(timer, 0) / shakeTime;
        transform.localPosition = new Vector3(offset.x, offset.y, transform.localPosition.z);
    }
}
