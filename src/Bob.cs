/*
 * Moves the object up and down on a cosine wave with period bobTime. baseHeight sits one bobHeight
 * below the start, so at time 0 (cos = 1) the object is at its original height and it dips to 2 ×
 * bobHeight below it.
 */
using UnityEngine;

public class Bob : MonoBehaviour
{
    public float bobTime = 3;
    public float bobHeight = 1;

    private float baseHeight;
    private float timer = 0;

    private void Start ()
    {
        baseHeight = transform.localPosition.y - bobHeight;
	}

    private void Update()
    {
        Vector3 newPos = transform.localPosition;
        newPos.y = (Mathf.Cos(2 * Mathf.PI * timer / bobTime) ) * bobHeight + baseHeight;
        transform.localPosition = newPos;
        timer += Time.deltaTime;
    }
}
