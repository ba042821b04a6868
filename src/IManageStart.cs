/// <summary>
/// a true start, called by the game config in priority order
/// </summary>
public interface IManageStart
{
    /// <summary>
    /// the true start
    /// </summary>
    void ManageStart();

    /// <summary>
    /// higher priority starts first
    /// </summary>
    int Priority();
}
