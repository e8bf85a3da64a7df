using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One line of dialogue shown as a card: the speaker's face and name, and the text.
/// </summary>
public class DialogueCard : MonoBehaviour
{
    [System.Serializable]
    public struct DialogueStruct
    {
        // Shown on the right-hand card.
        public bool right;
        public string name;
        public string text;
        public Sprite face;
    }

    public Text nameText;
    public Text dialogueText;
    public Image faceImage;

    public void SetDialogue(DialogueStruct dialogue)
    {
        nameText.text = dialogue.name;
        dialogueText.text = dialogue.text;
        faceImage.sprite = dialogue.face;
    }
}
