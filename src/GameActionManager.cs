using System;
using System.Collections.Generic;

/// <summary>
/// the queue of game actions, run one after another
/// </summary>
public static class GameActionManager
{
    static Queue<Action> actions = new Queue<Action>();

    /// <summary>
    /// add an action to the queue
    /// </summary>
    public static void Add(Action action)
    {
        actions.Enqueue(action);
    }

    /// <summary>
    /// run the next action if any
    /// </summary>
    public static void Next()
    {
        if (actions.Count > 0)
            actions.Dequeue()();
    }
}
