/*
 * Base for AI controllers: a state field stands in for button presses, with jump pressing both.
 * Process runs once per reactionTime seconds of accumulated time and by default walks toward the
 * other ninja.
 */
using UnityEngine;

public class BaseAIController : NinjaController {

    protected State state;
    private float reactionTimer;

    public float reactionTime = 0.5f;

    protected enum State
    {
        none,
        left,
        right,
        jump
    }

    override protected bool IsLeftButtonDown()
    {
        return state == State.left || state == State.jump;
    }

    override protected bool IsRightButtonDown()
    {
        return state == State.right || state == State.jump;
    }

    override protected void Update()
    {
        base.Update();

        reactionTimer += Time.deltaTime;
        if (reactionTimer >= reactionTime)
        {
            // Subtracts rather than zeroes so the leftover time carries over. A long frame still
            // runs Process only once, and the remainder triggers the next ones.
            reactionTimer -= reactionTime;
            Process();
        }
    }

    protected virtual void Process()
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
}
