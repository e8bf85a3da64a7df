using UnityEngine;

/// <summary>
/// Shifts the eyes toward the boss's opponent by movementAmount from where they started.
/// </summary>
public class Eyes : MonoBehaviour
{
    public Eclipse eclipse;
    public float movementAmount = 0.07f;
    
    private Vector2 originalPosition;

    // Use this for initialization
    void Start()
    {
        originalPosition = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 direction = eclipse.otherNinja.transform.position - transform.position;
        // Normalizing keeps the offset at a fixed distance, however far away the opponent is. A
        // zero direction vector gives a zero offset.
        transform.localPosition = direction.normalized * movementAmount + originalPosition;
    }
}
