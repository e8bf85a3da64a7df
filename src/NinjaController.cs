using UnityEngine;

/// <summary>
/// Holds a ninja's two buttons. The ninja on the same object reads them every physics step.
/// </summary>
public abstract class NinjaController : MonoBehaviour
{
    protected GameObject ninja;
    protected Ninja ninjaScript;

    protected virtual void Start()
    {
        ninjaScript = GetComponent<Ninja>();
        ninja = ninjaScript.gameObject;
        ninjaScript.controller = this;
    }

    protected virtual void Update()
    {

    }

    protected abstract bool IsLeftButtonDown();
    protected abstract bool IsRightButtonDown();

    internal bool LeftButtonDown { get { return IsLeftButtonDown(); } }
    internal bool RightButtonDown { get { return IsRightButtonDown(); } }
}
