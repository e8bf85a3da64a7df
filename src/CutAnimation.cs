/*
 * An Animator that destroys its own object when its animation finishes; Align places it at a given
 * position and rotation.
 */
using UnityEngine;

public class CutAnimation : Animator
{
    protected override void OnAnimationFinished()
    {
        base.OnAnimationFinished();
        Destroy(gameObject);
    }

    public void Align(Vector2 location, Quaternion rotation)
    {
        transform.position = location;
        transform.rotation = rotation;
    }
}
