/*
 * Drives an AI ninja by classifying each encounter from which way both ninjas face. If both face
 * each other or both face away, it is an attack; if only this one faces the other, a chase; if
 * only the other faces this one, an escape. Every reaction tick, Process either flees an
 * invincible opponent, picks a tactic when within attackRange on x, or just turns toward the
 * opponent. Update then runs the chosen tactic every frame through the inherited state. Tactics
 * are drawn at random, weighting a win-table row by learned effectiveness counts that rise when
 * the opponent is frozen or invincible and fall when this ninja is frozen.
 */
using UnityEngine;

public class AdvancedAIController : BaseAIController 
{

    public float attackRange = 20;
    public float shortJumpTime = 0.2f;
    public float longJumpTime = 0.5f;
    /// <summary>
    /// This is the margin in degrees either side of 90 that buckets a ninja's tilt into tactic
    /// numbers. The two heights below split grounded positions from airborne ones.
    /// </summary>
    public readonly float determineMoveRange = 20;
    public readonly float determineOffGround = 3.85f;
    public readonly float determineOffGround2 = 4.5f;
    /// <summary>
    /// This is the floor for every effectiveness count and also its starting value.
    /// </summary>
    public int minEffectiveness = 1;

    private Ninja otherNinjaScript;
    /// <summary>
    /// Chooses which win-table set is read. Start sets it true whatever the weapon comparison
    /// gives, so longWinTables is the set used.
    /// </summary>
    private bool longer;
    /// <summary>
    /// Starts invalid with number -1, so Update runs nothing until Process picks a tactic.
    /// </summary>
    private Tactic tactic = new Tactic(false, TacticType.attack, -1);
    private bool effectivenessDecreased = false;
    /// <summary>
    /// Counts the seconds the current jump has been held. Every jumping tactic shares it, and it is
    /// reset on any frame the ninja touches the ground.
    /// </summary>
    private float jumpTimer;
    /// <summary>
    /// Indexed as [tactic type][this ninja's tactic number]. The row lengths 4, 3 and 4 match the
    /// attack, escape and chase entries of the win tables.
    /// </summary>
    private int[][] tacticEffectiveness;

    //Pseudo-static constants
    private static float[][][] longWinTables = new float[][][]
        {
            //attack
            new float[][]
            {
                //player is facing towards this ninja
                new float[] {1, 0.5f, 1, 0},
                //player is facing towards this ninja and above him
                new float[] {0.5f, 1, 0, 1},
                //player is facing away from ninja and above him
                new float[] {0, 1, 0.5f, 1},
                //player is facing away from ninja
                new float[] {1, 0, 1, 0.5f},
            },
            //escape
            new float[][]
            {
                //player is facing towards this ninja
                new float[] {0, 0.5f, 1},
                //player is facing towards this ninja and above him
                new float[] {1, 0, 0},
                //player is facing away from ninja and above him
                new float[] {0, 0.5f, 1},
                //player is facing away from ninja
                new float[] {0.5f, 0, 1},
            },
            //chase
            new float[][]
            {
                //player is facing towards this ninja
                new float[] {1, 0, 1, 0},
                //player is facing towards this ninja and above him
                new float[] {0.5f, 1, 0, 1},
                //player is facing away from ninja and above him
                new float[] {0, 1, 0, 1},
            }
        };

    /// <summary>
    /// Same layout as longWinTables: [this ninja's tactic type][the opponent's tactic number][this
    /// ninja's tactic number]. Each entry weights how well that tactic fares.
    /// </summary>
    private static float[][][] shortWinTables = new float[][][]
        {
            //attack
            new float[][]
            {
                //player is facing towards this ninja
                new float[] {0, 0.5f, 1, 0},
                //player is facing towards this ninja and above him
                new float[] {0.5f, 0, 0, 1},
                //player is facing away from ninja and above him
                new float[] {0, 1, 0.5f, 0},
                //player is facing away from ninja
                new float[] {1, 0, 0, 0.5f},
            },
            //escape
            new float[][]
            {
                //player is facing towards this ninja
                new float[] {0, 0.5f, 1},
                //player is facing towards this ninja and above him
                new float[] {1, 0, 0},
                //player is facing away from ninja and above him
                new float[] {0, 1, 1},
                //player is facing away from ninja
                new float[] {1, 0, 0},
            },
            //chase
            new float[][]
            {
                //player is facing towards this ninja
                new float[] {1, 0, 1, 0.5f},
                //player is facing towards this ninja and above him
                new float[] {0.5f, 1, 0.5f, 1},
                //player is facing away from ninja and above him
                new float[] {0, 1, 0, 0},
            }
        };

    protected override void Start ()
    {
        base.Start();
        otherNinjaScript = ninjaScript.otherNinja.GetComponent<Ninja>();

        longer = ninjaScript.weaponData.GetComponent<WeaponData>().weaponScripts[0].length 
            > otherNinjaScript.weaponData.GetComponent<WeaponData>().weaponScripts[0].length;
        longer = true;

        // Every count starts equal, so the first draws follow the win tables alone.
        tacticEffectiveness = new int[][] {
            new int[]{minEffectiveness, minEffectiveness, minEffectiveness, minEffectiveness},
            new int[]{minEffectiveness, minEffectiveness, minEffectiveness},
            new int[]{minEffectiveness, minEffectiveness, minEffectiveness, minEffectiveness},
        };
    }

    protected override void Update ()
    {
        base.Update();

        // Process revises the tactic only every reactionTime seconds, but the chosen tactic is
        // executed every frame.
        if (tactic.isValid)
        {
            ExecuteMove();
        }
	}

    protected override void Process()
    {
        // Fleeing a frozen or invincible opponent takes priority. A tactic still running when this
        // happens is credited as effective and dropped.
        if (otherNinjaScript.FrozenOrInvincible)
        {
            RunAwayFromInvincible();
            if (tactic.isValid)
            {
                IncreaseTacticEffectiveness();
                tactic.isValid = false;
            }
        }
        else if(InAttackRange(ninja, ninjaScript.otherNinja))
        {
            // The fresh evaluation may keep the current tactic. Out of range, no tactic runs and
            // the ninja just walks toward the opponent.
            tactic = CalculateBestTactic();
        }
        else
        {
            tactic.isValid = false;
            TurnTowardsOtherPlayer();
        }

        // Penalises the tactic only once per freeze, and only one still in play; the flag is
        // cleared when this ninja unfreezes.
        if (ninjaScript.Frozen)
        {
            if(!effectivenessDecreased)
            {
                if (tactic.isValid)
                    DecreaseTacticEffectiveness(tactic);
                tactic.isValid = false;
                effectivenessDecreased = true;
            }
        }
        else
        {
            effectivenessDecreased = false;
        }
    }

    private void RunAwayFromInvincible()
    {
        if (ninjaScript.otherNinja.transform.position.x > ninja.transform.position.x)
        {
            state = State.left;
        }
        else
        {
            state = State.right;
        }
    }

    private void IncreaseTacticEffectiveness()
    {
        // Process checks isValid first, so only numbers in 0..3 reach this index.
        tacticEffectiveness[(int)tactic.type][tactic.number]++;
    }

    private bool InAttackRange(GameObject obj1, GameObject obj2)
    {
        float obj1XPos = obj1.transform.position.x;
        float obj2XPos = obj2.transform.position.x;

        // Only horizontal distance counts; height is ignored.
        return Mathf.Abs(obj1XPos - obj2XPos) <= attackRange;
    }

    /// <summary>
    /// Returns true if targetNinja is facing otherNinja
    /// </summary>
    /// <param name="targetNinja">Ninja being checked to see if facing otherNinja</param>
    /// <param name="otherNinja">Ninja being checked to see if targetNinja is facing towards it</param>
    /// <returns>True if targetNinja is facing otherNinja, else false</returns>
    private bool IsFacing(GameObject targetNinja, GameObject otherNinja)
    {
        // Treats the z rotation as the pointing direction. A positive dot product means the other
        // ninja lies less than 90 degrees from it; exactly side-on counts as not facing.
        float angle = Mathf.Deg2Rad * targetNinja.transform.eulerAngles.z;
        Vector2 aim = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
        Vector2 toTarget = otherNinja.transform.position - targetNinja.transform.position;
        return Vector2.Dot(aim, toTarget) > 0;
    }

    private TacticType GetTacticType(GameObject targetNinja, GameObject otherNinja, out float rotationInverted)
    {
        bool facing = IsFacing(targetNinja, otherNinja);
        bool facingOtherNinja = IsFacing(otherNinja, targetNinja);
        // Both facing each other, or both facing away, counts as an attack.
        if(facing == facingOtherNinja)
        {
            if(facing)
            {
                // rotationInverted is the sign of the working angle, negated when facing away.
                // Multiplying by it lets the tactic-number methods read the tilt as positive:
                // facing with a working angle of -100 gives -1, so the angle becomes 100.
                // Mathf.Sign returns 1 for zero.
                rotationInverted = Mathf.Sign(Ninja.ConvertToWorkingAngle(targetNinja.transform.eulerAngles.z));
            }
            else
            {
                rotationInverted = -Mathf.Sign(Ninja.ConvertToWorkingAngle(targetNinja.transform.eulerAngles.z));
            }
            return TacticType.attack;
        }
        
        if(facing)
        {
            rotationInverted = Mathf.Sign(Ninja.ConvertToWorkingAngle(targetNinja.transform.eulerAngles.z));
            return TacticType.chase;
        }

        rotationInverted = -Mathf.Sign(Ninja.ConvertToWorkingAngle(targetNinja.transform.eulerAngles.z));
        return TacticType.escape;
    }

    private Tactic GetTactic(GameObject targetNinja, GameObject otherNinja)
    {
        float rotationInverted;
        TacticType type = GetTacticType(targetNinja, otherNinja, out rotationInverted);
        int number = -1;
        switch(type)
        {
            case TacticType.attack:
                number = GetAttackTacticNumber(targetNinja, rotationInverted);
                break;

            case TacticType.chase:
                number = GetChaseTacticNumber(targetNinja, rotationInverted);
                break;

            case TacticType.escape:
                 number = GetEscapeTacticNumber(targetNinja, rotationInverted);
                break;
        }
        
        // Any number outside 0..3, including the initial -1, marks the tactic invalid.
        bool validTactic = number >= 0 && number <= 3;
        return new Tactic(validTactic, type, number);
    }

    private int GetAttackTacticNumber(GameObject ninja, float inverted)
    {
        // With determineMoveRange 20, the band runs from 70 to 110 degrees. Below 70 gives 3 and
        // above 110 gives 2. Inside the band, a height at or above determineOffGround gives 1,
        // otherwise 0. For example, angle 100 at y 2 gives 0.
        float topAngle = 90 + determineMoveRange;
        float bottomAngle = 90 - determineMoveRange;
        float angle = Ninja.ConvertToWorkingAngle(ninja.transform.eulerAngles.z) * inverted;
        
        if(angle < bottomAngle)
        {
            return 3;
        }
        else if(angle > topAngle)
        {
            return 2;
        }
        else if(ninja.transform.position.y >= determineOffGround)
        {
            return 1;
        }
        return 0;
    }

    private int GetEscapeTacticNumber(GameObject ninja, float inverted)
    {
        float topAngle = 90 + determineMoveRange;
        float bottomAngle = 90 - determineMoveRange;
        float angle = Ninja.ConvertToWorkingAngle(ninja.transform.eulerAngles.z) * inverted;

        // The checks run in a different order from attack, and only 0 to 2 are returned. Below 70,
        // the split uses determineOffGround; inside the band, it uses the higher
        // determineOffGround2. So y 4 inside the band gives 0, but y 4 below 70 gives 1.
        if (angle > topAngle)
        {
            return 2;
        }
        else if(angle < bottomAngle)
        {
            if(ninja.transform.position.y <= determineOffGround)
            {
                return 0;
            }
            return 1;
        }
        else if(ninja.transform.position.y <= determineOffGround2)
        {
            return 0;
        }
        return 1;
    }

    private int GetChaseTacticNumber(GameObject ninja, float inverted)
    {
        // Chase reuses the attack angle buckets, so it can yield 0 to 3.
        return GetAttackTacticNumber(ninja, inverted);
    }

    private float[] GetWinTableRow(TacticType tt, int tn, bool isLonger)
    {
        // tn is the opponent's tactic number and selects the row. The entries of the returned row
        // are indexed by this ninja's tactic numbers.
        if (isLonger)
        {
            return longWinTables[(int)tt][tn];
        }
        return shortWinTables[(int)tt][tn];
    }

    private int GetRandomTacticNumber(float[] winTableRow, int[] tacticEffectiveness)
    {
        // Roulette-wheel pick: each weight is the table entry times its effectiveness count. The
        // first index whose running total reaches a random point in [0, total] wins. Row {1, 0.5,
        // 1, 0} with counts {1, 1, 2, 1} gives weights {1, 0.5, 2, 0}, total 3.5; a draw of 1.2
        // stops at index 1 because 1.5 >= 1.2. All-zero weights make the total and the draw 0, so
        // index 0 is picked.
        float[] results = new float[winTableRow.Length];
        float maxNumber = 0;
        for(int i = 0; i < results.Length; i++)
        {
            results[i] = winTableRow[i] * tacticEffectiveness[i];
            maxNumber += results[i];
        }

        float randomNumber = UnityEngine.Random.Range(0, maxNumber);
        float numberCounter = 0;
        for(int i = 0; i < results.Length; i++)
        {
            numberCounter += results[i];
            if(numberCounter >= randomNumber)
            {
                return i;
            }
        }

        // This is reached only if float rounding leaves the running total just below the draw.
        return 0;
    }

    private Tactic CalculateBestTactic()
    {
        // The arguments are swapped so the opponent's tactic is read from its own point of view.
        // Its number picks the win-table row.
        Tactic targetTactic = GetTactic(ninjaScript.otherNinja, ninja);

        float rotationInverted;
        TacticType targetType = GetTacticType(ninja, ninjaScript.otherNinja, out rotationInverted);
        float[] currentWinTableRow = GetWinTableRow(targetType, targetTactic.number, longer);

        // Keeps the running tactic if it is the same type and scores above 0.5 against the
        // opponent's current tactic, so a winning plan is not reshuffled every reaction tick.
        if (tactic.isValid && tactic.type == targetType && currentWinTableRow[tactic.number] > 0.5f)
        {
            return tactic;
        }

        // Weights come from the effectiveness counts of this ninja's tactic type.
        int tacticNumber = GetRandomTacticNumber(currentWinTableRow, tacticEffectiveness[(int)targetType]);
        return new Tactic(true, targetType, tacticNumber);
    }

    private void ExecuteMove()
    {
        switch (tactic.type)
        {
            case TacticType.attack:
                switch(tactic.number)
                {
                    case 0:
                        Attack0();
                        break;

                    case 1:
                        Attack1();
                        break;

                    case 2:
                        Attack2();
                        break;

                    case 3:
                        Attack3();
                        break;

                    default:
                        TurnTowardsOtherPlayer();
                        break;
                }
                break;

            case TacticType.chase:
                switch (tactic.number)
                {
                    case 0:
                        Chase0();
                        break;

                    case 1:
                        Chase1();
                        break;

                    case 2:
                        Chase2();
                        break;

                    case 3:
                        Chase3();
                        break;

                    default:
                        TurnTowardsOtherPlayer();
                        break;
                }
                break;

            case TacticType.escape:
                switch (tactic.number)
                {
                    case 0:
                        Escape0();
                        break;

                    case 1:
                        Escape1();
                        break;

                    case 2:
                        Escape2();
                        break;

                    // Escape only has tactics 0 to 2, so any other number falls back to walking
                    // toward the opponent.
                    default:
                        TurnTowardsOtherPlayer();
                        break;
                }
                break;
        }
    }

    private void TurnTowardsOtherPlayer()
    {
        if (ninjaScript.otherNinja.transform.position.x > ninja.transform.position.x)
        {
            state = State.right;
        }
        else
        {
            state = State.left;
        }
    }

    private void TurnAwayFromOtherPlayer()
    {
        if (ninjaScript.otherNinja.transform.position.x > ninja.transform.position.x)
        {
            state = State.left;
        }
        else
        {
            state = State.right;
        }
    }

    /// <summary>
    /// Tactic 0 of every type just walks toward the opponent.
    /// </summary>
    private void Attack0()
    {
        TurnTowardsOtherPlayer();
    }

    private void Escape0()
    {
        Attack0();
    }

    private void Chase0()
    {       
        Attack0();
    }

    private void Attack1()
    {
        // A grounded frame restarts the jump timer. State.jump holds both buttons, as
        // BaseAIController maps it. Once airborne past longJumpTime, the ninja turns away when
        // tilted beyond 90 degrees either way and toward the opponent otherwise.
        if (ninjaScript.TouchingGround)
        {
            jumpTimer = 0;
            state = State.jump;
            jumpTimer += Time.deltaTime;
        }
        else if (jumpTimer < longJumpTime)
        {
            state = State.jump;
            jumpTimer += Time.deltaTime;
        }
        else if (Mathf.Abs(Ninja.ConvertToWorkingAngle(ninja.transform.eulerAngles.z)) > 90)
        {
            TurnAwayFromOtherPlayer();
        }
        else
        {
            TurnTowardsOtherPlayer();
        }
    }

    private void Attack2()
    {
        // Same jump hold as Attack1, but with the shorter shortJumpTime and no tilt check before
        // turning toward the opponent.
        if (ninjaScript.TouchingGround)
        {
            jumpTimer = 0;
            state = State.jump;
            jumpTimer += Time.deltaTime;
        }
        else if (jumpTimer < shortJumpTime)
        {
            state = State.jump;
            jumpTimer += Time.deltaTime;
        }
        else
        {
            TurnTowardsOtherPlayer();
        }
    }

    private void Escape1()
    {
        Attack2();
    }

    private void Chase2()
    {
        Attack2();
    }

    private void Chase1()
    {
        Attack1();
    }

    private void Escape2()
    {
        // A long jump hold followed by turning away from the opponent.
        if (ninjaScript.TouchingGround)
        {
            jumpTimer = 0;
            state = State.jump;
            jumpTimer += Time.deltaTime;
        }
        else if (jumpTimer < longJumpTime)
        {
            state = State.jump;
            jumpTimer += Time.deltaTime;
        }
        else
        {
            TurnAwayFromOtherPlayer();
        }
    }

    private void Attack3()
    {
        // Tactic 3 walks away from the opponent.
        TurnAwayFromOtherPlayer();
    }

    private void Chase3()
    {
        Attack3();
    }

    private void DecreaseTacticEffectiveness(Tactic tactic)
    {
        if (tactic.number < 0)
        {
            return;
        }
        int currentEffectiveness = tacticEffectiveness[(int)tactic.type][tactic.number];
        // Above the floor, the failed tactic loses a point. At the floor, every other tactic of
        // that type gains one instead, which still shrinks its share. For example, counts {1, 1,
        // 1, 1} with tactic 2 failing become {2, 2, 1, 2}.
        if(currentEffectiveness > minEffectiveness)
        {
            tacticEffectiveness[(int)tactic.type][tactic.number]--;
        }
        else
        {
            for (int i = 0; i < tacticEffectiveness[(int)tactic.type].Length; i++)
            {
                if(i != tactic.number)
                {
                    tacticEffectiveness[(int)tactic.type][i]++;
                }
            }
        }
    }

    /// <summary>
    /// This is a value type, so copies are independent; Process clears isValid on the field itself.
    /// </summary>
    private struct Tactic
    {
        public bool isValid;
        public TacticType type;
        public int number;

        public Tactic(bool isValid, TacticType type, int number)
        {
            this.isValid = isValid;
            this.type = type;
            this.number = number;
        }

        public bool Equals(Tactic tactic)
        {
            // Compares type and number only, ignoring isValid.
            return type == tactic.type && number == tactic.number;
        }
    }

    /// <summary>
    /// The numeric values 0, 1 and 2 index the outer arrays of the win tables and
    /// tacticEffectiveness, so this order must match theirs.
    /// </summary>
    private enum TacticType
    {
        attack,
        escape,
        chase,
    }
}
