using UnityEngine;

/// <summary>
/// Sits on a ninja's weapon holder and lists the weapons it carries.
/// </summary>
public class WeaponData : MonoBehaviour
{
    public Weapon[] weaponScripts;

    /// <summary>
    /// Stops these weapons from touching the given ninja's body and weapons.
    /// </summary>
    public void DisableCollision(Ninja ninja)
    {
        foreach (Weapon weapon in weaponScripts)
        {
            foreach (Collider2D mine in weapon.GetComponents<Collider2D>())
            {
                foreach (Collider2D theirs in ninja.GetComponents<Collider2D>())
                {
                    Physics2D.IgnoreCollision(mine, theirs);
                }
                foreach (Weapon other in ninja.weaponDataScript.weaponScripts)
                {
                    foreach (Collider2D theirs in other.GetComponents<Collider2D>())
                    {
                        Physics2D.IgnoreCollision(mine, theirs);
                    }
                }
            }
        }
    }
}
