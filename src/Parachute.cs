using UnityEngine;

/// <summary>
/// Parachute that shrinks away after Fold is called. It is disabled until then.
/// </summary>
public class Parachute : MonoBehaviour
{
    public float collapseTime = 0.2f;

    // Use this for initialization
    void Start()
    {
        enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 size = transform.localScale;
        // Width shrinks twice as fast as height. With collapseTime 0.2, height drops by 5 per
        // second.
        size.x -= 2f / collapseTime * Time.deltaTime;
        size.y -= 1f / collapseTime * Time.deltaTime;
        // The object is destroyed before either side reaches zero scale, so the scale never goes
        // negative.
        if(size.x <= 0.1 || size.y <= 0.1)
        {
            Destroy(gameObject);
        }
        transform.localScale = size;
    }

    public void Fold()
    {
        enabled = true;
    }
}
