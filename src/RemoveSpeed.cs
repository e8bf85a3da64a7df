/*
 * Removes one speed multiplier from a ninja after a delay: time seconds after Start, RemoveSelf
 * passes the id stored by Init to that ninja and destroys this object.
 */
using UnityEngine;

public class RemoveSpeed : MonoBehaviour
{
    public float time = 7.5f;

    private char multiplierId;
    private Ninja ninja;

    // Use this for initialization
    void Start()
    {
        enabled = false;
        Invoke("RemoveSelf", time);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init(char id, Ninja ninja)
    {
        Init(id, ninja, true);
    }

    /// <summary>
    /// When useNinjaTransform is false, the object keeps its own place and parent, but removal
    /// still targets the given ninja.
    /// </summary>
    public void Init(char id, Ninja ninja, bool useNinjaTransform)
    {
        multiplierId = id;
        this.ninja = ninja;
        if (useNinjaTransform)
        {
            transform.localPosition = ninja.transform.localPosition;
            transform.SetParent(ninja.transform);
        }
    }

    void RemoveSelf()
    {
        ninja.RemoveSpeedMultiplier(multiplierId);
        Destroy(gameObject);
    }
}
