using UnityEngine;

/// <summary>
/// Fighter summoned by the boss. Beating it, or lifeTime running out, only removes it; the fight
/// goes on.
/// </summary>
public class ShadowNinja : Ninja
{
    public float lifeTime = 12f;

    protected override void Update()
    {
        base.Update();
        lifeTime -= Time.deltaTime;
        if (lifeTime <= 0f)
        {
            Destroy(gameObject);
        }
    }

    protected override void OnDefeated()
    {
        Destroy(gameObject);
    }
}
