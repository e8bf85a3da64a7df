/*
 * Scales the attached RectTransform's x to a 0 to 1 value polled each frame from a bound
 * IProgressionable source; Bind must run before the first Update, which reads the source without a
 * null check.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    public interface IProgressionable
    {
        float Percentage { get; }
    }

    private RectTransform rectTransform;
    private float percentage = 1f;
    private IProgressionable progressionable;
    public float Percentage {
        get {
            return percentage;
        }
        set {
            percentage = Mathf.Clamp(value,0,1);
        }
    }

    private void Start()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    private void Update()
    {
        // Clamping through the setter keeps out-of-range source values from stretching or flipping
        // the bar.
        Percentage = progressionable.Percentage;
        Vector3 scale = rectTransform.localScale;
        scale.x = percentage;
        rectTransform.localScale = scale;
    }

    public void Bind(IProgressionable progressionable)
    {
        this.progressionable = progressionable;
    }
}
