using UnityEngine;

/// <summary>
/// Blast area that deals damage once to each ninja it collides with.
/// </summary>
public class Explosion : MonoBehaviour
{
    public float damage = 15f;

    // Use this for initialization
    void Start()
    {
        enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    protected virtual void OnCollisionEnter2D(Collision2D collision)
    {
        Ninja ninja = collision.gameObject.GetComponent<Ninja>();
        // Frozen or invincible ninjas take no damage.
        if (ninja != null && !ninja.FrozenOrInvincible)
            ninja.TakeDamage(damage);
    }
}
