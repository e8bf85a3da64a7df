using UnityEngine;

public class Animator : MonoBehaviour {

    public Sprite[] textures;
    public float frameRate = 60;
    private SpriteRenderer sr;
    private float animSequenceLength; //the time taken for the sprites to run through all the animated sprites
    private float animTimer; //used to time the animation

    // Use this for initialization
    virtual protected void Start ()
    {
        sr = GetComponent<SpriteRenderer>();
        // Time for one full loop; 10 frames at 60 fps gives about 0.167 s.
        animSequenceLength = textures.Length * (1 / frameRate);
    }

    // Update is called once per frame
    virtual protected void Update ()
    {
        // Assumes animTimer is less than the loop length; overrides of OnAnimationFinished must
        // subtract it, or the loop never ends.
        int index = (int)(animTimer / (1 / frameRate));
        sr.sprite = textures[index];//update the animation sprite
        animTimer += Time.deltaTime;
        while (animTimer >= animSequenceLength) //if the animation has finished
        {
            OnAnimationFinished(); //deal with the animation finishing
        }
    }

    virtual protected void OnAnimationFinished() //this is called when the animation has finished
    {
        animTimer -= animSequenceLength;
    }

    protected void ResetAnimator()
    {
        animSequenceLength = textures.Length * (1 / frameRate);
    }

}
