/*
 * A defence multiplier value tagged with a char id. SameID compares only ids, and ChangeDefence
 * copies another instance's value while keeping this instance's id.
 */
using UnityEngine;

public class DefenceMultiplier
{
    private float multiplier;
    private char id;

    public DefenceMultiplier(float multiplier, char id)
    {
        this.multiplier = multiplier;
        this.id = id;
    }

    public void ChangeDefence(DefenceMultiplier dm)
    {
        multiplier = dm.multiplier;
    }

    public float Multiplier
    {
        get { return multiplier; }
    }

    public bool SameID(DefenceMultiplier dm)
    {
        return dm.id == id;
    }

    public bool SameID(char id)
    {
        return this.id == id;
    }
}
