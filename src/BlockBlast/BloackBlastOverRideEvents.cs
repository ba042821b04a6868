namespace BlockBlast
{
    /// <summary>
    /// the override events of this game type
    /// </summary>
    public class BloackBlastOverRideEvents : OverRideEvents
    {
    }
}
