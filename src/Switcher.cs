using UnityEngine;

/// <summary>
/// Swaps a defeated ninja for ninjaToSpawn: Begin freezes the original and brings in the new one
/// held still, and after switchTime Finish hands it the original's place in the fight.
/// </summary>
public class Switcher : MonoBehaviour
{
    public Ninja ninjaToSpawn;
    public float switchTime = 0.5f;

    protected Ninja original;
    protected Ninja newNinja;

    private float timer;

    // Nothing runs until Begin.
    void Awake()
    {
        enabled = false;
    }

    internal virtual void Begin(Ninja original)
    {
        Begin(original, original.transform);
    }

    internal virtual void Begin(Ninja original, Transform spawnPoint)
    {
        this.original = original;
        original.enabled = false;
        original.controller.enabled = false;
        foreach (Weapon weapon in original.weaponDataScript.weaponScripts)
        {
            weapon.enabled = false;
        }
        Rigidbody2D body = original.GetComponent<Rigidbody2D>();
        body.velocity = Vector2.zero;
        body.angularVelocity = 0;
        body.isKinematic = true;

        newNinja = Instantiate(ninjaToSpawn, spawnPoint.position, spawnPoint.rotation);
        newNinja.enabled = false;
        timer = switchTime;
        enabled = true;
    }

    protected virtual void Update()
    {
        timer -= Time.deltaTime;
        if (timer <= 0f)
        {
            Finish();
        }
    }

    protected virtual void Finish()
    {
        newNinja.enabled = true;
        newNinja.otherNinja = original.otherNinja;
        original.otherNinja.GetComponent<Ninja>().otherNinja = newNinja.gameObject;
        // Also moves the camera's tracking and the health bar onto the new ninja.
        GameControl.Instance.ReplaceNinja(original, newNinja);
        Destroy(original.gameObject);
        Destroy(this);
    }
}
