namespace BubbleShooter
{
    /// <summary>
    /// the override events of this game type
    /// </summary>
    public class BubbleShooterOverrideEvents : OverRideEvents
    {
    }
}
