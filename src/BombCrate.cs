/*
 * A crate that is lit by its first collision and flashes between two sprites ever faster while the
 * fuse burns. When the fuse runs out it destroys itself, spawns a camera-tracked explosion and a
 * shockwave, shakes the camera and briefly pauses time.
 */
using UnityEngine;

public class BombCrate : MonoBehaviour
{
    public float fuseTime = 2.5f;
    public float minFrameRate = 2f;
    public float maxFrameRate = 30f;
    public Sprite flashOffTex;
    public Sprite flashOnTex;
    public Explosion explosion;
    public Shockwave shockwave;

    private float timer;
    private float animTimer;
    private bool flashOn;
    private bool lit;
    private SpriteRenderer sr;

    // Use this for initialization
    void Start()
    {
        // Kept disabled so the fuse and flashing only run after LightFuse turns it on.
        enabled = false;
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        //Count fuse timer down
        timer -= Time.deltaTime;
        animTimer += Time.deltaTime;
        // The flash interval eases from 1/minFrameRate to 1/maxFrameRate as the fuse burns: with
        // defaults it is 0.5 s when lit, about 0.27 s at half fuse and 1/30 s at detonation.
        float animTime = Mathf.Lerp(1f / minFrameRate, 1f / maxFrameRate, 1f - timer / fuseTime);
        if (animTimer >= animTime)
        {
            if (flashOn)
            {
                sr.sprite = flashOffTex;
            }
            else
            {
                sr.sprite = flashOnTex;
            }
            flashOn = !flashOn;
            // Subtracting instead of zeroing keeps leftover time, so flashes stay on schedule.
            animTimer -= animTime;
        }

        //Explode
        if (timer <= 0f)
        {
            Detonate();
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        LightFuse();
    }

    void LightFuse()
    {
        // The lit flag keeps later collisions from restarting the fuse.
        if (!lit)
        {
            timer = fuseTime;
            lit = true;
            enabled = true;
        }
    }

    //Play/create detontion effect
    void Detonate()
    {
        Destroy(gameObject);
        GameControl.Instance.ct.objectsToTrack.Add(Instantiate(explosion, transform.position, transform.rotation).gameObject);
        Instantiate(shockwave, transform.position, transform.rotation);
        GameControl.Instance.cs.BombShake();
        GameControl.Instance.tc.PauseTime(1f/30f);
    }
}
