using UnityEngine;

/// <summary>
/// Short burst effect: grows to endScale times its size and fades out over lifeTime, then removes
/// itself.
/// </summary>
public class Shockwave : MonoBehaviour
{
    public float lifeTime = 0.3f;
    public float endScale = 3f;

    private float timer;
    private Vector3 startScale;
    private SpriteRenderer sr;

    void Start()
    {
        startScale = transform.localScale;
        sr = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        timer += Time.deltaTime;
        float progress = timer / lifeTime;
        transform.localScale = startScale * Mathf.Lerp(1f, endScale, progress);
        Color c = sr.color;
        c.a = 1f - progress;
        sr.color = c;
        if (timer >= lifeTime)
        {
            Destroy(gameObject);
        }
    }
}
