/*
 * A boss ninja that runs an endless chain of timed moves. Each frame Update advances the current
 * Move; when that move finishes it calls NewMove, which picks and begins the next one. Every move
 * follows the same shape: it shows a face sprite, waits out an activation delay, spawns objects
 * spaced by spawnTime, then waits endTime before ending. The moves alternate between summoning
 * shadow ninjas or a sword and firing sky beams or lasers at otherNinja.
 */
using UnityEngine;

public class Eclipse : Ninja
{

    /// <summary>
    /// The base for each move; EndMove hands control back to the owning Eclipse, and NewMove begins
    /// the next move within the same frame.
    /// </summary>
    [System.Serializable]
    public abstract class Move
    {
        public Eclipse eclipse;

        public Move(Eclipse eclipse)
        {
            this.eclipse = eclipse;
        }

        public abstract void BeginMove();
        public abstract void UpdateMove();

        public void EndMove()
        {
            eclipse.NewMove(this);
        }
    }
    
    [System.Serializable]
    public class SpawnShadowNinja : Move
    {
        public float spawnTime = 0.25f;
        public float activationTime = 0.5f;
        public float endTime = 0.25f;
        public int numberToSpawn = 3;

        public ShadowNinja[] shadowNinjas;
        public GameObject effect;
        public Sprite face;

        private float activationTimer;
        private float timer;
        private int counter;

        public SpawnShadowNinja(Eclipse eclipse) : base(eclipse)
        {
        }

        /// <summary>
        /// Resets all timers and the counter, because the same instance is reused each time NewMove
        /// picks it.
        /// </summary>
        public override void BeginMove()
        {
            eclipse.bodyTex = new Sprite[] { face };
            activationTimer = activationTime;
            timer = spawnTime;
            counter = 0;
        }

        public override void UpdateMove()
        {
            // There are three phases. The code counts activationTimer down; once it dips below
            // zero it carries the overshoot into timer and zeroes it; then, with activationTimer
            // at exactly zero, it runs the spawn countdown.
            if (activationTimer > 0f)
            {
                activationTimer -= Time.deltaTime;
            }
            else if(activationTimer < 0f)
            {
                // The overshoot is negative, so adding it charges the time already spent past
                // activation against the first spawn.
                timer += activationTimer;
                activationTimer = 0f;
            }
            else
            {
                timer -= Time.deltaTime;
                if (timer <= 0f)
                {
                    if (counter < numberToSpawn)
                    {
                        SpawnNinja();
                        counter++;
                        // Adding spawnTime instead of resetting keeps the overshoot, and at most
                        // one spawn happens per frame. With the defaults (0.5 s activation, 0.25 s
                        // spacing, 3 spawns, 0.25 s end), spawns fall near 0.75, 1.0 and 1.25 s
                        // and the move ends near 1.75 s.
                        timer += spawnTime;
                    }
                    else if (timer <= -endTime)
                    {
                        EndMove();
                    }
                }
            }
        }

        void SpawnNinja()
        {
            Vector2 pos = eclipse.transform.position;
            // The spawn uses the boss's x but a fixed height of 6.35, and the prefab is picked
            // uniformly from shadowNinjas.
            pos.y = 6.35f;
            ShadowNinja newNinja = MonoBehaviour.Instantiate(
                shadowNinjas[Random.Range(0, shadowNinjas.Length)],
                pos,
                Quaternion.identity);
            newNinja.otherNinja = eclipse.otherNinja;
            eclipse.weaponDataScript.DisableCollision(newNinja);
            MonoBehaviour.Instantiate(effect, newNinja.transform);
            GameControl.Instance.cs.PerkShakeHeavy();
        }
    }

    /// <summary>
    /// Uses the same phase timing; each spawn creates a sword Projectile and initialises it with
    /// the boss's game object.
    /// </summary>
    [System.Serializable]
    public class SummonSword : Move
    {
        public float spawnTime = 0.05f;
        public float activationTime = 0.25f;
        public float endTime = 0.2f;
        public int numberToSpawn = 1;

        public Projectile sword;
        public Sprite face;

        private float activationTimer;
        private float timer;
        private int counter;

        public SummonSword(Eclipse eclipse) : base(eclipse)
        {
        }

        public override void BeginMove()
        {
            eclipse.bodyTex = new Sprite[] { face };
            activationTimer = activationTime;
            timer = spawnTime;
            counter = 0;
        }

        public override void UpdateMove()
        {
            if (activationTimer > 0f)
            {
                activationTimer -= Time.deltaTime;
            }
            else if (activationTimer < 0f)
            {
                timer += activationTimer;
                activationTimer = 0f;
            }
            else
            {
                timer -= Time.deltaTime;
                if (timer <= 0f)
                {
                    if (counter < numberToSpawn)
                    {
                        SpawnSword();
                        counter++;
                        timer += spawnTime;
                    }
                    else if (timer <= -endTime)
                    {
                        EndMove();
                    }
                }
            }
        }

        void SpawnSword()
        {
            // Instantiated without a position, so the sword starts where the prefab is placed.
            Projectile newSword = MonoBehaviour.Instantiate(sword);
            newSword.Init(eclipse.gameObject);
            GameControl.Instance.cs.PerkShake();
        }
    }

    /// <summary>
    /// Uses the same phase timing; each spawn drops a SkyBeam at the opponent's current x and a
    /// height of 3, so successive beams follow the opponent.
    /// </summary>
    [System.Serializable]
    public class SummonSkyBeam : Move
    {
        public float spawnTime = 0.5f;
        public float activationTime = 0.5f;
        public float endTime = 0.5f;
        public int numberToSpawn = 5;

        public SkyBeam skyBeam;
        public Sprite face;

        private float activationTimer;
        private float timer;
        private int counter;

        public SummonSkyBeam(Eclipse eclipse) : base(eclipse)
        {
        }

        public override void BeginMove()
        {
            eclipse.bodyTex = new Sprite[] { face };
            activationTimer = activationTime;
            timer = spawnTime;
            counter = 0;
        }

        public override void UpdateMove()
        {
            if (activationTimer > 0f)
            {
                activationTimer -= Time.deltaTime;
            }
            else if (activationTimer < 0f)
            {
                timer += activationTimer;
                activationTimer = 0f;
            }
            else
            {
                timer -= Time.deltaTime;
                if (timer <= 0f)
                {
                    if (counter < numberToSpawn)
                    {
                        SpawnSkyBeam();
                        counter++;
                        timer += spawnTime;
                    }
                    else if (timer <= -endTime)
                    {
                        EndMove();
                    }
                }
            }
        }

        void SpawnSkyBeam()
        {
            SkyBeam newSkyBeam = MonoBehaviour.Instantiate(skyBeam, 
                new Vector2(eclipse.otherNinja.transform.position.x, 3f), 
                Quaternion.identity);
            newSkyBeam.ninja = eclipse;
            GameControl.Instance.cs.PerkShake();
        }
    }

    /// <summary>
    /// Uses the same phase timing plus an eyes overlay. The eyes fade in during activation, glow
    /// through the spawn phase, flare on each laser frame and are destroyed when the move ends.
    /// </summary>
    [System.Serializable]
    public class SpawnLaser : Move
    {
        public float spawnTime = 0.2f;
        public float activationTime = 0.5f;
        public float endTime = 0.2f;
        public int numberToSpawn = 5;

        public Projectile laser;
        public Sprite face;
        public Sprite glowingEyes;
        public Sprite flare;
        public SpriteRenderer eyes;

        private float activationTimer;
        private float timer;
        private int counter;
        private SpriteRenderer eyesInstance;

        public SpawnLaser(Eclipse eclipse) : base(eclipse)
        {
        }

        public override void BeginMove()
        {
            eclipse.bodyTex = new Sprite[] { face };
            activationTimer = activationTime;
            timer = spawnTime;
            eyesInstance = MonoBehaviour.Instantiate(eyes, eclipse.transform);
            counter = 0;
        }

        public override void UpdateMove()
        {
            if (activationTimer > 0f)
            {
                activationTimer -= Time.deltaTime;
                // The ratio runs from 1 to 0, so alpha rises from 0 to 1: with 0.25 s left of 0.5
                // s, alpha is 0.5. A final negative timer gives a ratio below zero, which Lerp
                // clamps to full opacity.
                Color c = new Color(1f, 1f, 1f, Mathf.Lerp(1f, 0f, activationTimer / activationTime));
                eyesInstance.color = c;
            }
            else if (activationTimer < 0f)
            {
                timer += activationTimer;
                activationTimer = 0f;
            }
            else
            {
                timer -= Time.deltaTime;
                // This is set on every spawn-phase frame, so the flare set below lasts only one
                // frame.
                eyesInstance.sprite = glowingEyes;
                if (timer <= 0f)
                {
                    if (counter < numberToSpawn)
                    {
                        CreateLaser();
                        counter++;
                        timer += spawnTime;
                        eyesInstance.sprite = flare;
                    }
                    else if (timer <= -endTime)
                    {
                        MonoBehaviour.Destroy(eyesInstance.gameObject);
                        EndMove();
                    }
                }
            }
        }

        void CreateLaser()
        {
            // 180 minus the signed angle from the opponent's direction to Vector2.left equals that
            // direction's angle counterclockwise from +x, so the prefab's right axis points at the
            // opponent: an opponent above gives 180 - 90 = 90 degrees.
            Projectile newLaser = MonoBehaviour.Instantiate(laser, 
                eclipse.transform.position, 
                Quaternion.Euler(0,0,180f - Vector2.SignedAngle(eclipse.otherNinja.transform.position - eclipse.transform.position, Vector2.left)));
            // The laser keeps the place and aim it was spawned with, and flies through what it hits.
            newLaser.Init(eclipse.gameObject, false, false, false);
            GameControl.Instance.cs.PerkShake();
        }
    }
   
    public SpawnShadowNinja spawnShadowNinja;
    public SummonSword summonSword;
    public SummonSkyBeam summonSkyBeam;
    public SpawnLaser spawnLaser;

    private Move currentMove;

    protected override void Update()
    {
        base.Update();
        // The first move is chosen lazily here; null makes NewMove pick any of the four.
        if(currentMove == null)
        {
            NewMove(null);
        }
        currentMove.UpdateMove();        
    }

    /// <summary>
    /// This empty override keeps the base FixedUpdate from running for this ninja.
    /// </summary>
    protected override void FixedUpdate()
    {

    }

    /// <summary>
    /// After a shadow-ninja or sword move comes a sky beam or laser, and the reverse, each at about
    /// even odds. Any other previous move, including null, picks uniformly from all four.
    /// </summary>
    protected void NewMove(Move oldMove)
    {
        if(oldMove == spawnShadowNinja || oldMove == summonSword)
        {
            if(Random.value >= 0.5)
            {
                currentMove = summonSkyBeam;
            }
            else
            {
                currentMove = spawnLaser;
            }
        }
        else if(oldMove == summonSkyBeam || oldMove == spawnLaser)
        {
            if (Random.value >= 0.5)
            {
                currentMove = spawnShadowNinja;
            }
            else
            {
                currentMove = summonSword;
            }
        }
        else
        {
            switch (Random.Range(0, 4))
            {
                case 0: currentMove = spawnShadowNinja; break;
                case 1: currentMove = summonSword; break;
                case 2: currentMove = summonSkyBeam; break;
                case 3: currentMove = spawnLaser; break;
                // The integer Random.Range excludes 4, so this default case is never reached.
                default: currentMove = spawnShadowNinja; break;
            }
        }
        currentMove.BeginMove();
    }    
}
