/*
 * Resolves the folder that holds exported project data, loads level text from Resources, and
 * writes level text files to disk.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class SaveAndReadFromFile : MonoBehaviour
{
    public Text MessegeDisplayText;
    public static SaveAndReadFromFile instance;

    void Awake()
    {
        instance = this;
    }

    public static string GetRootProjectPath()
    {
        // Resolves to an OutAssts folder one level above the Assets folder;
        // ProjectSelector.GetPath appends "ProjectsData/" to it.
        return Path.Combine(Application.dataPath, "../OutAssts/");
    }

    public static string ReadFile(int wantedLevel, string path, string prefix = "")
    {
        try
        {
            // Only the level number is used: level 3 loads Resources "Json/level3", and a missing
            // asset or any exception gives the text "null".
            TextAsset targetFile = Resources.Load("Json/level" + wantedLevel) as TextAsset;

            if(targetFile == null)
                return "null";

            return targetFile.text;
        }
        catch
        {
            return "null";
        }

    }

    public void WritingToFile(string level, string json, string path, string prefix = "")
    {

        // The path is joined by plain concatenation, so it must end with a separator; level "3"
        // with prefix "b" writes "level3b.txt".
        string fileName = "level" + level + prefix + ".txt";

        File.WriteAllText(path + fileName, json);
    }

}
