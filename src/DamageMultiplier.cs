/*
 * A damage multiplier value tagged with a char id. SameID compares only ids, and ChangeDamage
 * copies another instance's value while keeping this instance's id.
 */
using UnityEngine;

public class DamageMultiplier
{
    private float multiplier;
    private char id;

    public DamageMultiplier(float multiplier, char id)
    {
        this.multiplier = multiplier;
        this.id = id;
    }

    public void ChangeDamage(DamageMultiplier dm)
    {
        multiplier = dm.multiplier;
    }

    public float Multiplier
    {
        get { return multiplier; }
    }

    public bool SameID(DamageMultiplier dm)
    {
        return dm.id == id;
    }

    public bool SameID(char id)
    {
        return this.id == id;
    }
}
