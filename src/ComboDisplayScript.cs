using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pop-up at a hit that shows the combo and its damage multiplier, then removes itself.
/// </summary>
public class ComboDisplayScript : MonoBehaviour
{
    public Text text;
    public float lifeTime = 1;

    void Start()
    {
        enabled = false;
        Destroy(gameObject, lifeTime);
    }

    public void SetTextAndColour(int combo, float multiplier, Color colour)
    {
        text.text = combo + " combo! x" + multiplier;
        text.color = colour;
    }
}
