/*
 * AI that walks toward the other ninja through the base Process and jumps on a random cycle: wait
 * a random gap, hold jump for a random time, then wait again.
 */
using UnityEngine;

public class BasicAIController : BaseAIController {

    private float timeBeforeJump;
    private float timeUntilJumpFinish;
    private bool jumping;

    public float minJumpTime = 0.1f;
    public float maxJumpTime = 0.5f;
    public float minTimeBetweenJump = 1;
    public float maxTimeBetweenJump = 3;


    protected override void Start ()
    {
        base.Start();
        timeBeforeJump = Random.Range(minTimeBetweenJump, maxTimeBetweenJump);
    }

    protected override void Update ()
    {
        base.Update();
        // The phases run as a countdown of the gap, arming the hold (jumping set), holding jump,
        // and after the hold clearing jumping and drawing a new gap. The arming frame only sets
        // the hold time, so jumping starts next frame. Setting jump after base.Update overrides
        // whatever Process chose that frame.
        if(timeBeforeJump > 0)
        {
            timeBeforeJump -= Time.deltaTime;
        }
        else if(timeUntilJumpFinish > 0)
        {
            state = State.jump;
            timeUntilJumpFinish -= Time.deltaTime;
        }
        else if(!jumping)
        {
            jumping = true;
            timeUntilJumpFinish = Random.Range(minJumpTime, maxJumpTime);
        }
        else
        {
            jumping = false;
            timeBeforeJump = Random.Range(minTimeBetweenJump, maxTimeBetweenJump);
        }
    }
}
