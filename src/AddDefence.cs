/*
 * A pickup triggered when a ninja, or a weapon held by one, hits it. It adds a defence multiplier
 * tagged 'd' to that ninja, spawns a RemoveDefence set up with the same id and ninja, plays a
 * shockwave and crate shake, and destroys itself.
 */
using UnityEngine;

public class AddDefence : MonoBehaviour
{
    public RemoveDefence defenceEffect;

    public Shockwave shockwaveEffect;

    public float defenceMultiplier = 2;

    /// <summary>
    /// This id links the defence multiplier to the RemoveDefence object, which is given the same
    /// id.
    /// </summary>
    const char MULTIPLIER_ID = 'd';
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
        if (weapon != null)
        {
            // A weapon hit counts as a hit by its owner, overriding any Ninja on the collider
            // itself.
            ninja = weapon.ninjaScript;
        }

        if (ninja != null)
        {
            bool changed = ninja.AddDefenceMultiplier(new DefenceMultiplier(defenceMultiplier, MULTIPLIER_ID));
            // If the ninja reports the multiplier as changed, the pickup returns early and is
            // neither used up nor destroyed.
            if(changed)
            {
                return;
            }
            RemoveDefence effect = Instantiate(defenceEffect).GetComponent<RemoveDefence>();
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
