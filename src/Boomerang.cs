/*
 * Projectile that, once its lifetime ends, flies back toward its ninja's weaponData object each
 * frame instead of using the base projectile motion. It destroys itself once within
 * destructionRadius of that object.
 */
using UnityEngine;

public class Boomerang : Projectile {

    public float destructionRadius = 0.5f;
    public float returnSpeed = -1;
    public GameObject trail;

    private bool returning = false;
    
    override protected internal void Init(GameObject ninja)
    {
        base.Init(ninja, true, true);
    }

    override protected void Update()
    {
        if (returning)
        {
            Vector2 toNinja = -(transform.position - ninjaScript.weaponData.transform.position);

            if (toNinja.magnitude < destructionRadius)
            {
                Destroy(gameObject);
            }

            if(returnSpeed <= 0)
            {
                // A non-positive returnSpeed keeps the current speed and only redirects it.
                toNinja = toNinja.normalized * rb2d.velocity.magnitude;
            }
            else
            {
                toNinja = toNinja.normalized * returnSpeed;
            }

            // Points the trail along the return direction.
            trail.transform.eulerAngles = new Vector3(0, 0, Mathf.Rad2Deg * Mathf.Atan2(toNinja.y, toNinja.x));
            rb2d.velocity = toNinja;
        }
        else
        {
            base.Update();
        }
    }

    override protected void LifeTimeOver()
    {
        returning = true;
    }
}
