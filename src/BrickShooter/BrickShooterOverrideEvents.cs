namespace BrickShooter
{
    /// <summary>
    /// the override events of this game type
    /// </summary>
    public class BrickShooterOverrideEvents : OverRideEvents
    {
    }
}
