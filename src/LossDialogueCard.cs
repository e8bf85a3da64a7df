/*
 * Fills the card with the active level's loss dialogue from its metadata when the card starts.
 */
using UnityEngine;

public class LossDialogueCard : DialogueCard
{
    void Start()
    {
        this.enabled = false;
        SetDialogue(LevelMetadataManager.Instance.GetMetadata(GameState.Instance.activeLevel).lossDialogue);
    }
}
