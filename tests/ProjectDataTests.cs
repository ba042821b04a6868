/*
 * tests of ProjectSelector's project data tools. They cover saving a project under its id in
 * OutAssts/ProjectsData and loading it back, finding saved projects by package, writing the
 * Android manifests and config, renaming gui files, the level file helper, and refusing builds
 * without a game type. Every test works in SceneTest's temporary root, so the files written here
 * are removed afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ProjectDataTests : SceneTest
{
    ProjectSelector selector
    {
        get { return ProjectSelector.instance; }
    }

    string ProjectFile(string name)
    {
        // saved projects live beside Assets under the temporary root, not inside it.
        return Path.Combine(root, "OutAssts/ProjectsData", name);
    }

    [Fact]
    public void SavedProjectLoadsBackWithItsFirebaseFile()
    {
        selector.ProjectId = 7;
        selector.ProductName = "Saved";
        selector.VersionCode = 9;
        File.WriteAllText(DataPath("google-services.json"), "{\"project\":7}");
        ProjectSelector.SaveProjectData();
        selector.ProductName = "Changed";
        selector.VersionCode = 1;
        // the Firebase file is deleted so that only the load can bring it back, with the content
        // saved earlier and the field values from before the changes.
        File.Delete(DataPath("google-services.json"));

        ProjectSelector.LoadProjectData();

        Assert.Equal("Saved", selector.ProductName);
        Assert.Equal(9, selector.VersionCode);
        Assert.Equal("{\"project\":7}", File.ReadAllText(DataPath("google-services.json")));
        // the saved file name is the project id followed by config.txt.
        Assert.True(File.Exists(ProjectFile("7config.txt")));
    }

    [Fact]
    public void MissingProjectOrLevelReadsNullAndChangesNothing()
    {
        // nothing was saved for project 99, so loading must keep the booted values.
        selector.ProjectId = 99;

        ProjectSelector.LoadProjectData();

        Assert.Equal("Bubble Shooter", selector.ProductName);
        // a missing level file reads back as the text null.
        Assert.Equal("null", SaveAndReadFromFile.ReadFile(99, DataPath("Resources/Json/")));
    }

    [Fact]
    public void PackageFindLogsOnlyTheMatchingProject()
    {
        // stores the booted project; the assertions below treat its id as 1.
        ProjectSelector.SaveProjectData();
        selector.ProjectId = 2;
        selector.PackageIdAndroid = "com.example.two";
        ProjectSelector.SaveProjectData();
        selector.PackageFind = "com.example.two";
        // drops earlier output so that only PackageFindM's lines are searched.
        log.GetStringBuilder().Clear();

        ProjectSelector.PackageFindM();

        Assert.Contains("\"ProjectId\":\"2\"", log.ToString());
        Assert.DoesNotContain("\"ProjectId\":\"1\"", log.ToString());
    }

    [Fact]
    public void SetUpProjectWritesTheManifestsAndTheConfig()
    {
        selector.PackageIdAndroid = "com.example.set";
        selector.AdmobAppID = "ca-app-pub-1~2";
        // saved first so that SetUpProject can work from the stored project; afterwards the config
        // must equal the project's 1.txt file.
        ProjectSelector.SaveProjectData();

        ProjectSelector.SetUpProject();

        var manifest = File.ReadAllText(DataPath("Plugins/Android/AndroidManifest.xml"));
        Assert.Contains("package=\"com.example.set\"", manifest);
        Assert.Contains("android:authorities=\"com.example.set\"", manifest);
        Assert.Contains("android:value=\"ca-app-pub-1~2\"", File.ReadAllText(DataPath("Plugins/Android/GoogleMobileAdsPlugin/AndroidManifest.xml")));
        Assert.Equal(File.ReadAllText(ProjectFile("1.txt")), File.ReadAllText(DataPath("Resources/config.txt")));

        //an empty AdMob id gets the test id
        selector.AdmobAppID = "";
        ProjectSelector.SetUpProject();
        Assert.Contains("android:value=\"ca-app-pub-3940256099942544~3347511713\"", File.ReadAllText(DataPath("Plugins/Android/GoogleMobileAdsPlugin/AndroidManifest.xml")));
    }

    [Fact]
    public void RenameFilesNumbersTheGuiFolderFrom83()
    {
        // a fixed absolute path that RenameFiles works on; the test creates it only when it is
        // absent and always deletes it afterwards.
        const string folder = "/Users/devuser/Desktop/guis/bgs/ScriptFolder/";
        //never touch a folder that is really there
        if (Directory.Exists(folder))
            return;
        Directory.CreateDirectory(folder);
        try
        {
            foreach (var name in new[] { "a.png", ".DS_Store", "b.png" })
                File.WriteAllText(folder + name, name);

            ProjectSelector.RenameFiles();

            // ordinal order puts .DS_Store before the digits and ignores the order GetFiles
            // returns; the pngs must be numbered from 83, and .DS_Store left as it is.
            Assert.Equal(new[] { ".DS_Store", "83.png", "84.png" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal));
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void WrittenLevelIsReadBack()
    {
        var folder = DataPath("Resources/Json/");
        // the Json folder is not among the copied files, so it is made before writing.
        Directory.CreateDirectory(folder);

        // written by name "3" through the Services instance and read back by the int 3 through the
        // static ReadFile, so both must map to the same file.
        GameObject.Find("Services").GetComponent<SaveAndReadFromFile>().WritingToFile("3", "{\"level\":3}", folder);

        Assert.Equal("{\"level\":3}", SaveAndReadFromFile.ReadFile(3, folder));
    }

    [Fact]
    public void BuildsRefuseGameTypeNon()
    {
        selector.CurrentGameType = ProjectSelector.GameType.NON;

        ProjectSelector.AndroidBuildArm();
        ProjectSelector.AndroidBuildx86();
        ProjectSelector.AndroidBuildBoth();

        // each of the three build entry points must log the refusal once.
        Assert.Equal(3, Regex.Matches(log.ToString(), "GAME TYPE IS NON").Count);
    }
}
