/*
 * Binds a health slider to SelectMenuControl's p2Health every frame. It also shows the gold that
 * SelectMenuControl reports, with silver shown as ten times that gold.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthAdjuster : MonoBehaviour
{
    public Slider slider;
    public Text text;
    public Text maxText;
    public Text minText;
    public Text goldText;
    public Text silverText;
    public string healthText = " HP";

    // Start is called before the first frame update
    void Start()
    {
        // The end labels are set once, so later changes to the slider's range won't appear.
        maxText.text = slider.maxValue + healthText;
        minText.text = slider.minValue + healthText;
    }

    // Update is called once per frame
    void Update()
    {
        text.text = slider.value.ToString();
        // Writing every frame keeps p2Health equal to the slider without a change callback.
        SelectMenuControl.Instance.p2Health = slider.value;
        goldText.text = SelectMenuControl.Instance.GetGold().ToString();
        silverText.text = (SelectMenuControl.Instance.GetGold() * 10).ToString();
    }
}
