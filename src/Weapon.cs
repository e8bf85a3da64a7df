using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A blade that reaches length units out along its ninja's facing and hurts the other ninja it
/// touches.
/// </summary>
public class Weapon : MonoBehaviour
{
    public Ninja ninjaScript;
    public float length = 1;
    public float damage = 10;
    /// <summary>
    /// Seconds of hit-stop after a hit.
    /// </summary>
    public float hitStop = 0.05f;
    public CutAnimation cutAnimation;

    private List<Ninja> touching = new List<Ninja>();

    void Start()
    {
        BoxCollider2D box = GetComponent<BoxCollider2D>();
        box.size = new Vector2(length, box.size.y);
        box.offset = new Vector2(length / 2, 0);
    }

    // A blade can rest in a ninja, so it hits again as soon as that ninja can be hurt.
    void FixedUpdate()
    {
        touching.RemoveAll(target => !target);
        foreach (Ninja target in touching.ToArray())
        {
            if (!target.FrozenOrInvincible)
            {
                Hit(target);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Ninja target = collision.gameObject.GetComponent<Ninja>();
        if (target != null && target != ninjaScript)
        {
            touching.Add(target);
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        touching.Remove(collision.gameObject.GetComponent<Ninja>());
    }

    void Hit(Ninja target)
    {
        // The combo counts this hit first, so its multiplier already boosts the second hit.
        ComboCounter comboCounter = ninjaScript.GetComponent<ComboCounter>();
        if (comboCounter != null)
        {
            ComboDisplayScript display = comboCounter.OnWeaponHit();
            if (display != null)
            {
                display.transform.position = target.transform.position;
            }
        }
        target.TakeDamage(damage * ninjaScript.attackPercentage * ninjaScript.DamageBoost());
        Instantiate(cutAnimation).Align(target.transform.position, transform.rotation);
        GameControl.Instance.cs.PerkShake();
        GameControl.Instance.tc.PauseTime(hitStop);
    }
}
