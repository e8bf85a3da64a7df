using UnityEngine;

/// <summary>
/// Thrown object that flies along its right axis at speed, hurts the owner's opponent on contact
/// and calls LifeTimeOver after lifeTime seconds.
/// </summary>
public class Projectile : MonoBehaviour
{
    public float speed = 12f;
    public float lifeTime = 1f;
    public float damage = 10f;

    public Ninja ninjaScript;

    protected Rigidbody2D rb2d;
    private bool destroyOnHit;

    /// <summary>
    /// Flies on from where and the way it was placed.
    /// </summary>
    protected internal virtual void Init(GameObject owner)
    {
        Init(owner, false, false);
    }

    protected internal void Init(GameObject owner, bool startAtOwner, bool aimAtOpponent)
    {
        Init(owner, startAtOwner, aimAtOpponent, false);
    }

    /// <summary>
    /// startAtOwner moves it onto the owner; aimAtOpponent turns it toward the owner's otherNinja,
    /// else it keeps its rotation; destroyOnHit removes it at the first ninja it hurts, else it
    /// flies through.
    /// </summary>
    protected internal void Init(GameObject owner, bool startAtOwner, bool aimAtOpponent, bool destroyOnHit)
    {
        ninjaScript = owner.GetComponent<Ninja>();
        rb2d = GetComponent<Rigidbody2D>();
        this.destroyOnHit = destroyOnHit;
        if (startAtOwner)
        {
            transform.position = owner.transform.position;
        }
        if (aimAtOpponent)
        {
            Vector2 toOpponent = ninjaScript.otherNinja.transform.position - transform.position;
            transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(toOpponent.y, toOpponent.x) * Mathf.Rad2Deg);
        }
        rb2d.velocity = transform.right * speed;
    }

    protected virtual void Update()
    {
        lifeTime -= Time.deltaTime;
        if (lifeTime <= 0f)
        {
            LifeTimeOver();
        }
    }

    protected virtual void LifeTimeOver()
    {
        Destroy(gameObject);
    }

    // Only the owner's opponent is hurt, so the owner's summons are safe, like from its weapon.
    protected virtual void OnCollisionEnter2D(Collision2D collision)
    {
        Ninja ninja = collision.gameObject.GetComponent<Ninja>();
        if (ninja != null && ninja.gameObject == ninjaScript.otherNinja && !ninja.FrozenOrInvincible)
        {
            ninja.TakeDamage(damage);
            if (destroyOnHit)
            {
                Destroy(gameObject);
            }
        }
    }
}
