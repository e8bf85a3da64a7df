using UnityEngine;

/// <summary>
/// Speed multiplier tagged with a char id, so a specific boost can later be found and removed by
/// that id.
/// </summary>
public class SpeedMultiplier
{
    private float multiplier;
    private char id;

    public SpeedMultiplier(float multiplier, char id)
    {
        this.multiplier = multiplier;
        this.id = id;
    }

    public void ChangeSpeed(SpeedMultiplier sm)
    {
        // Only the value is copied. The id stays the same, so an existing entry can be refreshed
        // in place.
        multiplier = sm.multiplier;
    }

    public float Multiplier
    {
        get { return multiplier; }
    }

    public bool SameID(SpeedMultiplier sm)
    {
        return sm.id == id;
    }

    public bool SameID(char id)
    {
        return this.id == id;
    }
}
