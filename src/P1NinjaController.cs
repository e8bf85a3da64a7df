using UnityEngine;

/// <summary>
/// Reads the scene's MovementButtons named after the side, for example "P1Left" and "P1Right".
/// </summary>
public class P1NinjaController : NinjaController
{
    private MovementButton leftButton;
    private MovementButton rightButton;

    protected virtual string Side { get { return "P1"; } }

    protected override void Start()
    {
        base.Start();
        leftButton = GameObject.Find(Side + "Left").GetComponent<MovementButton>();
        rightButton = GameObject.Find(Side + "Right").GetComponent<MovementButton>();
    }

    protected override bool IsLeftButtonDown()
    {
        return leftButton.Pressed;
    }

    protected override bool IsRightButtonDown()
    {
        return rightButton.Pressed;
    }
}
