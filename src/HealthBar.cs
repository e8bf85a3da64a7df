/*
 * Scales the attached RectTransform horizontally each frame to a fill value kept within 0 to 1,
 * which SetPlayerHealth derives from a health fraction.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
    private float percentage;
    private RectTransform rectTransform;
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

    void Update()
    {
        Vector3 scale = rectTransform.localScale;
        scale.x = percentage;
        rectTransform.localScale = scale;
    }
    public void SetPlayerHealth(float healthPercentage)
    {
        // The two linear pieces meet at 0.3, which maps to 0.2 either way; 1.0 maps to 1.0 and
        // 0.15 maps to 0.1.
        if(healthPercentage >= .3f){
            Percentage = (healthPercentage* 1.14285714f) - .14285714f;
        }else{
            Percentage = healthPercentage* .666666667f;
        }
    }
}
