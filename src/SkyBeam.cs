using UnityEngine;

/// <summary>
/// Beam from the sky at its own x: shows a warning for warningTime, then strikes once, hurting the
/// owner's opponent if within width, and is gone beamTime later.
/// </summary>
public class SkyBeam : MonoBehaviour
{
    public Ninja ninja;
    public float warningTime = 0.6f;
    public float beamTime = 0.3f;
    public float width = 1.5f;
    public float damage = 10f;
    public Sprite beamSprite;

    private float timer;
    private bool struck;

    void Update()
    {
        timer += Time.deltaTime;
        if (!struck && timer >= warningTime)
        {
            Strike();
        }
        if (timer >= warningTime + beamTime)
        {
            Destroy(gameObject);
        }
    }

    void Strike()
    {
        struck = true;
        GetComponent<SpriteRenderer>().sprite = beamSprite;
        Ninja target = ninja.otherNinja.GetComponent<Ninja>();
        if (Mathf.Abs(target.transform.position.x - transform.position.x) <= width / 2f && !target.FrozenOrInvincible)
        {
            target.TakeDamage(damage);
        }
    }
}
