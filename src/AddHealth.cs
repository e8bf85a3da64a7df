/*
 * A pickup that heals the ninja touching it, directly or through their weapon, by healthAdded. It
 * then destroys itself and plays a shockwave and crate shake at its position.
 */
using UnityEngine;

public class AddHealth : MonoBehaviour
{    
    public float healthAdded = 15;

    public Shockwave shockwaveEffect;

    public bool added;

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
        // This stops a second collision before the deferred Destroy takes effect from healing
        // again.
        if (added)
        {
            return;
        }

        Ninja ninja = collision.gameObject.GetComponent<Ninja>();
        Weapon weapon = collision.gameObject.GetComponent<Weapon>();
        if (weapon != null)
        {
            ninja = weapon.ninjaScript;
        }

        if (ninja != null)
        {
            ninja.AddHealth(healthAdded);
            added = true;

            RemoveSelf();

            // This still works after RemoveSelf because Unity delays Destroy until the end of the
            // frame, so transform.position is still readable.
            Instantiate(shockwaveEffect, transform.position, Quaternion.identity);
            GameControl.Instance.cs.CrateShake();
        }
    }

    void RemoveSelf()
    {
        Destroy(gameObject);
    }
}
