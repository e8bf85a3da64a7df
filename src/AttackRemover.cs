/*
 * Removes one damage multiplier from a ninja after a delay: time seconds after Start, RemoveSelf
 * passes the id stored by Init to that ninja and destroys this object, so Init must run before the
 * delay ends.
 */
using UnityEngine;

public class AttackRemover : MonoBehaviour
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
        multiplierId = id;
        this.ninja = ninja;
        transform.localPosition = ninja.transform.localPosition;
        transform.SetParent(ninja.transform);
    }

    void RemoveSelf()
    {
        ninja.RemoveDamageMultiplier(multiplierId);
        Destroy(gameObject);
    }
}
