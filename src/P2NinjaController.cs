/// <summary>
/// Reads "P2Left" and "P2Right".
/// </summary>
public class P2NinjaController : P1NinjaController
{
    protected override string Side { get { return "P2"; } }
}
