/*
 * Pairs two movement buttons. Holding this one sets Pressed and swaps the other button's sprites
 * to upState, and releasing it restores them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MovementButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public SpriteState upState = new SpriteState();
    public MovementButton otherButton;


    Button button;
    bool pressed;
    public bool Pressed { get => pressed; }
    SpriteState originalState;

    // Start is called before the first frame update
    void Start()
    {
        button = GetComponent<Button>();
        // The sprites set in the editor are cached first, so ChangeBack can restore them.
        originalState = button.spriteState;
        ChangeBack();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void ChangeToUpImage()
    {
        button.spriteState = upState;
        // The image shows the highlighted sprite of the chosen state straight away, without
        // waiting for a transition.
        button.image.sprite = upState.highlightedSprite;
    }

    void ChangeBack()
    {
        button.spriteState = originalState;
        button.image.sprite = originalState.highlightedSprite;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        pressed = true;
        // This acts on otherButton, which must already have cached its Button in its own Start.
        otherButton.ChangeToUpImage();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pressed = false;
        otherButton.ChangeBack();
    }
}
