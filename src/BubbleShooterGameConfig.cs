/// <summary>
/// the game config of this game type
/// </summary>
public class BubbleShooterGameConfig : BaseGameConfig
{
}
