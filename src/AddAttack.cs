/*
 * A pickup triggered when a ninja, or a weapon held by one, hits it. It adds a damage multiplier
 * tagged 'a' to that ninja, spawns an AttackRemover set up with the same id and ninja, plays a
 * shockwave and crate shake, and destroys itself.
 */
using UnityEngine;

public class AddAttack : MonoBehaviour
{
    public AttackRemover attackEffect;

    public Shockwave shockwaveEffect;

    public float damageMultiplier = 2;

    /// <summary>
    /// This id links the multiplier to the AttackRemover, which is given the same id.
    /// </summary>
    const char MULTIPLIER_ID = 'a';
    // Use this for initialization
    void Start()
    {
        enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D collision)
    {

        Ninja ninja = collision.gameObject.GetComponent<Ninja>();
        Weapon weapon = collision.gameObject.GetComponent<Weapon>();
        // A weapon hit counts as a hit by the weapon's owner, replacing any Ninja found on the
        // collider.
        if (weapon != null)
        {
            ninja = weapon.ninjaScript;
        }

        if (ninja != null)
        {
            bool changed = ninja.AddDamageMultiplier(new DamageMultiplier(damageMultiplier, MULTIPLIER_ID));
            // If the ninja reports the multiplier as changed, the pickup returns early with no
            // effect, shockwave or self-destruction, so it stays in the scene.
            if (changed)
            {
                return;
            }
            AttackRemover effect = Instantiate(attackEffect).GetComponent<AttackRemover>();
            effect.Init(MULTIPLIER_ID, ninja);

            Instantiate(shockwaveEffect, transform.position, Quaternion.identity);
            GameControl.Instance.cs.CrateShake();

            RemoveSelf();
        }
    }

    void RemoveSelf()
    {
        Destroy(gameObject);
    }
}
