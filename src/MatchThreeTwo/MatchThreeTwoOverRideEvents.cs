namespace MatchThreeTwo
{
    /// <summary>
    /// the override events of this game type
    /// </summary>
    public class MatchThreeTwoOverRideEvents : OverRideEvents
    {
    }
}
