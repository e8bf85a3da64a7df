using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a ninja's running combo, for example "3x"; nothing below two hits.
/// </summary>
public class ComboText : MonoBehaviour
{
    public Text text;

    public void ResetComboNumber(int number)
    {
        ChangeComboNumber(number);
    }

    public void ChangeComboNumber(int number)
    {
        text.text = number >= 2 ? number + "x" : "";
    }
}
