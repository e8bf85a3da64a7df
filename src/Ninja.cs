using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A fighter on two buttons: one button turns it toward that side and runs, both together jump.
/// Its z rotation is its facing (0 right, 90 up, 180 left) and its weapon points that way.
/// </summary>
public class Ninja : MonoBehaviour
{
    public GameObject otherNinja;
    public GameObject weaponData;
    public WeaponData weaponDataScript;
    public Sprite[] bodyTex;
    public float health = 100;
    public float maxHealth = 100;
    public float attackPercentage = 1;
    public float hurtTime = 0.3f;
    public float invincibleTime = 0.5f;
    public float speed = 6;
    public float jumpSpeed = 12;
    /// <summary>
    /// Degrees per second.
    /// </summary>
    public float turnSpeed = 720;

    internal NinjaController controller;
    private float hurtTimer;
    private int groundContacts;
    private SpriteRenderer sr;
    private Rigidbody2D rb2d;
    private List<DamageMultiplier> damageMultipliers = new List<DamageMultiplier>();
    private List<DefenceMultiplier> defenceMultipliers = new List<DefenceMultiplier>();
    private List<SpeedMultiplier> speedMultipliers = new List<SpeedMultiplier>();

    /// <summary>
    /// A hit freezes the ninja for hurtTime, then leaves it invincible for invincibleTime.
    /// </summary>
    public bool Frozen { get { return hurtTimer > invincibleTime; } }
    public bool FrozenOrInvincible { get { return hurtTimer > 0; } }
    /// <summary>
    /// True while touching a collider that has no body: the ground or a wall.
    /// </summary>
    public bool TouchingGround { get { return groundContacts > 0; } }

    /// <summary>
    /// Maps any angle into -180..180, for example 270 to -90.
    /// </summary>
    public static float ConvertToWorkingAngle(float degrees)
    {
        degrees %= 360;
        if (degrees > 180)
        {
            degrees -= 360;
        }
        else if (degrees < -180)
        {
            degrees += 360;
        }
        return degrees;
    }

    protected virtual void Awake()
    {
        weaponDataScript = weaponData.GetComponent<WeaponData>();
    }

    protected virtual void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        rb2d = GetComponent<Rigidbody2D>();
    }

    protected virtual void Update()
    {
        hurtTimer -= Time.deltaTime;
        sr.sprite = bodyTex[0];
    }

    protected virtual void FixedUpdate()
    {
        if (Frozen || controller == null)
        {
            rb2d.angularVelocity = 0;
            return;
        }
        bool left = controller.LeftButtonDown;
        bool right = controller.RightButtonDown;
        Vector2 velocity = rb2d.velocity;
        // Angles run from -90 to 270 here, so turning to either side always passes straight up.
        float angle = ConvertToWorkingAngle(transform.eulerAngles.z);
        if (angle < -90)
        {
            angle += 360;
        }
        float target = angle;
        if (left && right)
        {
            target = 90;
            if (TouchingGround)
            {
                velocity.y = jumpSpeed;
            }
        }
        else if (left || right)
        {
            target = left ? 180 : 0;
            float boost = 1;
            foreach (SpeedMultiplier sm in speedMultipliers)
            {
                boost *= sm.Multiplier;
            }
            velocity.x = (left ? -speed : speed) * boost;
        }
        else
        {
            velocity.x = 0;
        }
        rb2d.velocity = velocity;
        rb2d.angularVelocity = Mathf.Clamp((target - angle) / Time.deltaTime, -turnSpeed, turnSpeed);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.rigidbody == null)
        {
            groundContacts++;
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.rigidbody == null)
        {
            groundContacts--;
        }
    }

    /// <summary>
    /// Product of the damage multipliers, which scales this ninja's weapon hits.
    /// </summary>
    internal float DamageBoost()
    {
        float boost = 1;
        foreach (DamageMultiplier dm in damageMultipliers)
        {
            boost *= dm.Multiplier;
        }
        return boost;
    }

    /// <summary>
    /// Damage is divided by every defence multiplier. Callers skip frozen or invincible ninjas.
    /// </summary>
    public void TakeDamage(float damage)
    {
        if (health <= 0)
        {
            return;
        }
        foreach (DefenceMultiplier dm in defenceMultipliers)
        {
            damage /= dm.Multiplier;
        }
        health = Mathf.Max(health - damage, 0);
        hurtTimer = hurtTime + invincibleTime;
        if (health <= 0)
        {
            OnDefeated();
        }
    }

    protected virtual void OnDefeated()
    {
        Switcher switcher = GetComponent<Switcher>();
        if (switcher != null)
        {
            switcher.Begin(this);
        }
        else
        {
            GameControl.Instance.EndFight(this);
        }
    }

    public void AddHealth(float amount)
    {
        health = Mathf.Min(health + amount, maxHealth);
    }

    /// <summary>
    /// Each Add returns true when a multiplier with the same id was already there and took the new
    /// value, else adds it and returns false.
    /// </summary>
    public bool AddDamageMultiplier(DamageMultiplier multiplier)
    {
        DamageMultiplier old = damageMultipliers.Find(m => m.SameID(multiplier));
        if (old == null)
        {
            damageMultipliers.Add(multiplier);
            return false;
        }
        old.ChangeDamage(multiplier);
        return true;
    }

    public bool AddDefenceMultiplier(DefenceMultiplier multiplier)
    {
        DefenceMultiplier old = defenceMultipliers.Find(m => m.SameID(multiplier));
        if (old == null)
        {
            defenceMultipliers.Add(multiplier);
            return false;
        }
        old.ChangeDefence(multiplier);
        return true;
    }

    public bool AddSpeedMultiplier(SpeedMultiplier multiplier)
    {
        SpeedMultiplier old = speedMultipliers.Find(m => m.SameID(multiplier));
        if (old == null)
        {
            speedMultipliers.Add(multiplier);
            return false;
        }
        old.ChangeSpeed(multiplier);
        return true;
    }

    public void RemoveDamageMultiplier(char id)
    {
        damageMultipliers.RemoveAll(m => m.SameID(id));
    }

    public void RemoveDefenceMultiplier(char id)
    {
        defenceMultipliers.RemoveAll(m => m.SameID(id));
    }

    public void RemoveSpeedMultiplier(char id)
    {
        speedMultipliers.RemoveAll(m => m.SameID(id));
    }
}
