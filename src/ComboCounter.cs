/*
 * Counts a ninja's consecutive weapon hits. Each OnWeaponHit restarts a countdown and raises the
 * combo, which picks a damage multiplier tagged 'c' from the multipliers table. Update clears the
 * combo when the countdown runs out. Percentage exposes the remaining time to a bound progress
 * bar, and combos of two or more spawn a display.
 */
using UnityEngine;

public class ComboCounter : MonoBehaviour, ProgressBar.IProgressionable
{
    public Ninja ninja;
    public float comboTime = 2;

    public ProgressBar progressBar;
    public ComboText comboText;

    public ComboDisplayScript comboDisplayScript;

    private float trueComboTime;
    private float timer;

    private static readonly float[] multipliers = new float[] { 1, 1.1f, 1.25f, 1.4f, 1.5f };
    const char MULTIPLIER_ID = 'c';
    private int combo = 0;

    void Start()
    {
        if (ninja == null)
        {
            ninja = GetComponent<Ninja>();
        }
        // The window is comboTime stretched by this ninja's hurtTime and invincibleTime.
        trueComboTime = comboTime + ninja.hurtTime + ninja.invincibleTime;
        if (progressBar != null)
        {
            progressBar.Bind(this);
        }
        if (comboDisplayScript == null)
        {
            comboDisplayScript = GameControl.Instance.cds;
        }
    }

    void Update()
    {
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            timer = 0;
            combo = 0;
            if (comboText != null)
            {
                comboText.ResetComboNumber(0);
            }
        }
    }

    internal ComboDisplayScript OnWeaponHit()
    {
        timer = trueComboTime;
        combo++;
        // Hit 1 gives multiplier 1, hit 3 gives 1.25, and hit 5 and every later hit stay at 1.5.
        int index = Mathf.Clamp(combo - 1, 0, multipliers.Length - 1);
        ninja.AddDamageMultiplier(new DamageMultiplier(multipliers[index], MULTIPLIER_ID));
        if (comboText != null)
        {
            comboText.ChangeComboNumber(combo);
        }
        if (combo >= 2)
        {
            ComboDisplayScript comboDisplay = Instantiate(comboDisplayScript);
            // The colour index is combo clamped to 0..5, not the multiplier index, so combo 3
            // picks colour 3. comboColours needs at least six entries.
            comboDisplay.SetTextAndColour(combo, multipliers[index], GameState.Instance.comboColours[Mathf.Clamp(combo, 0, multipliers.Length)]);
            return comboDisplay;
        }
        return null;
    }

    public float Percentage
    {
        get
        {
            // Divides by comboTime rather than trueComboTime, so the value can exceed 1 right
            // after a hit. With comboTime 2 and 0.5 extra, a fresh hit reads 2.5 / 2 = 1.25.
            return timer / comboTime;
        }
    }
}
