namespace BlockBlastTwo
{
    /// <summary>
    /// the override events of this game type
    /// </summary>
    public class BloackBlastTwoOverRideEvents : OverRideEvents
    {
    }
}
