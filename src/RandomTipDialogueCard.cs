using UnityEngine;

public class RandomTipDialogueCard : DialogueCard
{
    public DialogueStruct[] tips;

    // Start is called before the first frame update
    void Start()
    {
        this.enabled = false;
        // Picks one tip at random each time the card appears.
        SetDialogue(tips[Random.Range(0, tips.Length)]);
    }

}
