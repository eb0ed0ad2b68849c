using UnityEngine;

/// <summary>
/// Shared waits, so the coroutines don't allocate a new one on every yield.
/// </summary>
public class Wait
{
    public static readonly WaitForSeconds POINT_ONE_SECOND = new WaitForSeconds(.1f);
    public static readonly WaitForSeconds POINT_TWO_SECOND = new WaitForSeconds(.2f);
    public static readonly WaitForSeconds POINT_FIVE_SECOND = new WaitForSeconds(.5f);
    public static readonly WaitForSeconds ONE_SECOND = new WaitForSeconds(1f);
}
