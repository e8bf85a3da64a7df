/*
 * A pickup triggered when a ninja, or a weapon held by one, hits it. It adds a speed multiplier
 * tagged 's' to that ninja, spawns a RemoveSpeed set up with the same id and ninja, plays a
 * shockwave and crate shake, and destroys itself.
 */
using UnityEngine;

public class AddSpeed : MonoBehaviour
{
    public RemoveSpeed speedEffect;

    public Shockwave shockwaveEffect;

    public float speedMultiplier = 1.25f;

    /// <summary>
    /// This id links the speed multiplier to the RemoveSpeed object, which is given the same id.
    /// </summary>
    const char MULTIPLIER_ID =  's';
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
            // A weapon hit is credited to the weapon's owner.
            ninja = weapon.ninjaScript;
        }

        if (ninja != null)
        {
            bool changed = ninja.AddSpeedMultiplier(new SpeedMultiplier(speedMultiplier, MULTIPLIER_ID));
            // If the ninja reports the multiplier as changed, the pickup leaves early with no
            // effect spawned and stays in place.
            if (changed)
            {
                return;
            }
            RemoveSpeed effect = Instantiate(speedEffect).GetComponent<RemoveSpeed>();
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
