using UnityEngine;

/// <summary>
/// the levels map
/// </summary>
public class MapPositioner : MonoBehaviour
{
    /// <summary>
    /// the last level of the map
    /// </summary>
    public static int MaxLevelAvialable()
    {
        return ProjectSelector.instance.MaxLevels;
    }
}
