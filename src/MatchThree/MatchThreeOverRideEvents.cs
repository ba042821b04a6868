namespace MatchThree
{
    /// <summary>
    /// the override events of this game type
    /// </summary>
    public class MatchThreeOverRideEvents : OverRideEvents
    {
    }
}
