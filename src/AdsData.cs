using System;

/// <summary>
/// one ad of a source: its priority, how to show it and if it is ready
/// </summary>
public class AdsData
{
    public int priority;
    public Action show;
    public Func<bool> isReady;

    public AdsData(int priority, Action show, Func<bool> isReady)
    {
        this.priority = priority;
        this.show = show;
        this.isReady = isReady;
    }
}
