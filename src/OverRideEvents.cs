using UnityEngine;

/// <summary>
/// events each game type can override
/// </summary>
public class OverRideEvents : MonoBehaviour
{
    public static OverRideEvents instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// called when the init is finished
    /// </summary>
    public virtual void OnStart()
    {
    }
}
