/*
 * A controller that never presses left or right, leaving its ninja without input.
 */
using UnityEngine;

public class EmptyController : NinjaController {

    override protected bool IsLeftButtonDown()
    {
        return false;
    }

    override protected bool IsRightButtonDown()
    {
        return false;
    }
}
