using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// the game config, runs the true starts and saves its public fields per project
/// </summary>
public class BaseGameConfig : MonoBehaviour
{
    /// <summary>
    /// call the true starts of the scene, inactive objects included, highest priority first
    /// </summary>
    public void SetUpConfig()
    {
        var starts = FindObjectsOfType<MonoBehaviour>(true).OfType<IManageStart>().OrderByDescending(s => s.Priority()).ToList();

        foreach (var start in starts)
            start.ManageStart();
    }

    /// <summary>
    /// save the config beside the project data
    /// </summary>
    public void SaveConfig()
    {
        File.WriteAllText(GetPath(), JsonUtility.ToJson(this));
    }

    /// <summary>
    /// load the config saved beside the project data
    /// </summary>
    public void LoadConfig()
    {
        if (File.Exists(GetPath()))
            JsonUtility.FromJsonOverwrite(File.ReadAllText(GetPath()), this);
    }

    string GetPath()
    {
        return SaveAndReadFromFile.GetRootProjectPath() + "ProjectsData/" + ProjectSelector.instance.ProjectId + "config.txt";
    }
}
