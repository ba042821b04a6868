using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

#if !UNITY_WEBPLAYER
using System.IO;
#endif
#if UNITY_WEBGL
using System.IO;
#endif

public class ProjectSelector : MonoBehaviour
{
    public static ProjectSelector instance;

    public enum Acc
    {
        cp,
        blmths,
        blmthsgames,
        matchpuzzlegame,
        matchgamesblast,
        matchthreeblastgames,
        blastandmatchcasualgame
    }

    static string[] compenyName = {  "bubble shooter", //cp

        "blast matchs", //blmths
        "blast matchs games",//blmthsgames
        "match puzzle game",//matchpuzzlegame
        "match games blast",//matchgamesblast
        "match three blast games",//matchthreeblastgames
        "blast and match casual game"//blastandmatchcasualgame
    };

    public enum GameType
    {
        NON,
        BubbleShooter,
        BlockBlast,
        BrickShooter,
        MatchThreeA,
        BlockBlast2,
        MatchThreeTwo
    }

    public Acc GameAcount;
    public GameType CurrentGameType;

    public bool EnableRetantion;
    public bool EnableFirebase;

    public bool EnableNoMovesVideo;

    public int ProjectId;

    public string GuiId;

    public string TopBarID;
    public string BottomBarID;
    public string BubblesId;
    public string ItemsId;
    public string ReplaceableItemsId;
    public string FrontsId;
    public string LevelsMapId;
    public string BackgroundId;
    public int MaxLevels;
    public int LevelsSetId;

    public string MusicID;

    public int GiftsCount;

    public string ProductName;
    public string PackageIdAndroid;
    public string ChartboostId;
    public string ChartboostSecret;

    //application version code
    public int VersionCode;

    public string AdmobAppID;
    public string AdmobBanner;
    public string AdmobInterstital;
    public string AdmobReward;

    public string GMServices;

    public static System.Action GooglePlayServicesSetupHack;

    public GameObject[] EnableAfterConfigLoad;

    public string PackageFind;

    private void Awake()
    {
        instance = this;

        DontDestroyOnLoad(gameObject);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //game config load
        TextAsset configData = Resources.Load("config") as TextAsset;
        LoadDataInternal(configData.text);

        AddOverideEventsByGameType();

        //Focus game config
        AddGameConfig();

        //setup config and call true starts
        GetComponent<BaseGameConfig>().SetUpConfig();

        //active after config load so it should be happende after setup
        for (int i = 0; i < EnableAfterConfigLoad.Length; i++)
            EnableAfterConfigLoad[i].SetActive(true);

        //finish init after one frame
        StartCoroutine(OnFinishInit());
    }

    /// <summary>
    /// on finish init events
    /// </summary>
    /// <returns></returns>
    IEnumerator OnFinishInit()
    {
        yield return new WaitForSeconds(1f);
        OverRideEvents.instance.OnStart();
    }

    public static string BundleId()
    {
        return Application.identifier;
    }

    /// <summary>
    /// add overide events by game type
    /// </summary>
    private void AddOverideEventsByGameType()
    {
        //find game type
        if (CurrentGameType == GameType.BlockBlast)
        {
            this.gameObject.AddComponent<BlockBlast.BloackBlastOverRideEvents>();
        }
        else if (CurrentGameType == GameType.BrickShooter)
        {
            this.gameObject.AddComponent<BrickShooter.BrickShooterOverrideEvents>();
        }
        else if (CurrentGameType == GameType.BubbleShooter)
        {
            this.gameObject.AddComponent<BubbleShooter.BubbleShooterOverrideEvents>();
        }
        else if (CurrentGameType == GameType.MatchThreeA)
        {
            this.gameObject.AddComponent<MatchThree.MatchThreeOverRideEvents>();
        }
        else if (CurrentGameType == GameType.BlockBlast2)
        {
            this.gameObject.AddComponent<BlockBlastTwo.BloackBlastTwoOverRideEvents>();
        }
        else if (CurrentGameType == GameType.MatchThreeTwo)
        {
            this.gameObject.AddComponent<MatchThreeTwo.MatchThreeTwoOverRideEvents>();
        }
    }

    /// <summary>
    /// add game config
    /// </summary>
    void AddGameConfig()
    {

        //if config is exist, destory
        if (this.GetComponent<BaseGameConfig>() != null)
            DestroyImmediate(this.GetComponent<BaseGameConfig>());

        switch (CurrentGameType)
        {
            case GameType.BlockBlast2:
                this.gameObject.AddComponent<BlockBlastTwoGameConfig>();
                break;

            case GameType.MatchThreeTwo:
                this.gameObject.AddComponent<MathThreeTwoGameConfig>();
                break;

            case GameType.BubbleShooter:
                this.gameObject.AddComponent<BubbleShooterGameConfig>();
                break;

            default:
                this.gameObject.AddComponent<BaseGameConfig>();
                break;
        }
    }

    public void SetInstance()
    {
        instance = this;
    }

    /// <summary>
    /// set scenes
    /// </summary>
    public static void SetScenes()
    {
    }

    public static void SetUpProject()
    {
        ChangePackageApplovin();
        ChangeAdmobAppId();
        ChangePackageShare();
        MoveConfig(instance.ProjectId.ToString());
    }

    /// <summary>
    /// change the package id in applovin manifest
    /// </summary>
    static void ChangePackageApplovin()
    {

        string fileName = "AndroidManifest.xml";

        string path = Application.dataPath + "/Plugins/Android/";

        string dataPath = path + fileName;

        string manifest = File.ReadAllText(dataPath);

        string before = string.Empty;

        string after = string.Empty;

        for (int i = "package=\"".Length; i < manifest.Length; i++)
        {
            if (manifest.Substring(i, "package=\"".Length).Equals("package=\""))
            {
                //remove letters
                before = manifest.Substring(0, i + "package=\"".Length);

                //set i
                i += "package=\"".Length;
                for (; manifest[i] != '\"'; i++) ;

                after = manifest.Substring(i, manifest.Length - i);

                break;
            }
        }

        string updatedManifest = before + instance.PackageIdAndroid + after;

        File.WriteAllText(dataPath, updatedManifest);
    }


    /// <summary>
    /// change package and admob appId 
    /// </summary>
    static void ChangeAdmobAppId()
    {

        string fileName = "AndroidManifest.xml";

        string path = Application.dataPath + "/Plugins/Android/GoogleMobileAdsPlugin/";

        string dataPath = path + fileName;

        string manifest = File.ReadAllText(dataPath);

        string before = string.Empty;

        string after = string.Empty;

        for (int i = 21; i < manifest.Length; i++)
        {
            if (manifest.Substring(i, "android:value=\"".Length).Equals("android:value=\""))
            {
                //remove letters
                before = manifest.Substring(0, i + "android:value=\"".Length);

                //set i
                i += "android:value=\"".Length;
                for (; manifest[i] != '\"'; i++) ;

                after = manifest.Substring(i, manifest.Length - i);

                break;
            }
        }

        string appId = instance.AdmobAppID;

        if (appId.Length < 2)
            appId = "ca-app-pub-3940256099942544~3347511713";

        string updatedManifest = before + appId + after;

        File.WriteAllText(dataPath, updatedManifest);

    }

    /// <summary>
    /// change share apk package path
    /// </summary>
    static void ChangePackageShare()
    {

        string fileName = "AndroidManifest.xml";

        string path = Application.dataPath + "/Plugins/Android/";

        string dataPath = path + fileName;


        string manifest = File.ReadAllText(dataPath);

        string before = string.Empty;

        string after = string.Empty;

        for (int i = "android:authorities=\"".Length; i < manifest.Length; i++)
        {
            if (manifest.Substring(i, "android:authorities=\"".Length).Equals("android:authorities=\""))
            {
                //remove letters
                before = manifest.Substring(0, i + "android:authorities=\"".Length);

                //set i
                i += "android:authorities=\"".Length;
                for (; manifest[i] != '\"'; i++) ;

                after = manifest.Substring(i, manifest.Length - i);

                break;
            }
        }

        string updatedManifest = before + instance.PackageIdAndroid + after;

        File.WriteAllText(dataPath, updatedManifest);

    }

    /// <summary>
    /// move game config
    /// </summary>
    /// <param name="projectId"></param>
    static void MoveConfig(string projectId)
    {
        try
        {
            string fileName = "config.txt";

            //from
            string from_Path = GetPath() + GetFile(int.Parse(projectId));

            // to
            string path = Application.dataPath + "/Resources/";

            string to_Path = path + fileName;

            File.Copy(from_Path, to_Path, true);

        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    /// <summary>
    /// copy all levels
    /// </summary>
    public static void CopyLevels()
    {
    }

    /// <summary>
    /// copy dir to dir
    /// </summary>
    /// <param name="source"></param>
    /// <param name="target"></param>
    /// <param name="ignore_unity_meta_file"></param>
    static void CopyAll(DirectoryInfo source, DirectoryInfo target, bool ignore_unity_meta_file = true)
    {
        foreach (FileInfo fi in source.GetFiles())
        {

            if (!ignore_unity_meta_file || !fi.Name.Contains(".meta"))
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
        }

        foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
        {
            DirectoryInfo nextTargetSubDir =
                target.CreateSubdirectory(diSourceSubDir.Name);
            CopyAll(diSourceSubDir, nextTargetSubDir, ignore_unity_meta_file);
        }
    }

    static void LevelCheck()
    {
        bool levelOk = true;

        if (instance.CurrentGameType == GameType.BubbleShooter)
            for (int i = 1; i <= MapPositioner.MaxLevelAvialable(); i++)
            {
                try
                {
                }
                catch
                {
                    levelOk = false;
                    Debug.LogError("error at level" + i);
                }
            }

        if (levelOk)
            Debug.Log("all levels are valid");
    }

    /// <summary>
    /// move png files
    /// </summary>
    /// <param name="sourceFileName"></param>
    /// <param name="sourceFolderPath"></param>
    /// <param name="destenationFilePath"></param>
    static bool MovePNGFiles(string sourceFileName, string sourceFolderPath, string destenationFilePath)
    {
        try
        {
            string fileName = sourceFileName + ".png";

            string diffFile = destenationFilePath + ".png";

            string from_Path = sourceFolderPath + fileName;

            File.Copy(from_Path, diffFile, true);

            return true;

        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);

            return false;
        }
    }

    /// <summary>
    /// save project data to TXT
    /// </summary>
    public static void SaveProjectData()
    {
        JSONClass json = new JSONClass();

        json.Add("ProjectId", instance.ProjectId.ToString());
        json.Add("BottomBarID", instance.BottomBarID);
        json.Add("GuiId", instance.GuiId);
        json.Add("TopBarID", instance.TopBarID);
        json.Add("BubblesId", instance.BubblesId);
        json.Add("BackgroundId", instance.BackgroundId);
        json.Add("MusicID", instance.MusicID);
        json.Add("GiftsCount", instance.GiftsCount.ToString());
        json.Add("ProductName", instance.ProductName);
        json.Add("PackageIdAndroid", instance.PackageIdAndroid);
        json.Add("ChartboostId", instance.ChartboostId);
        json.Add("ChartboostSecret", instance.ChartboostSecret);
        json.Add("VersionCode", instance.VersionCode.ToString());
        json.Add("GameAcount", ((int)instance.GameAcount).ToString());
        json.Add("CurrentGameType", ((int)instance.CurrentGameType).ToString());

        json.Add("ItemsId", instance.ItemsId);
        json.Add("LevelsMapId", instance.LevelsMapId);
        json.Add("MaxLevels", instance.MaxLevels.ToString());
        json.Add("LevelsSetId", instance.LevelsSetId.ToString());
        json.Add("EnableRetantion", instance.EnableRetantion ? "1" : "0");
        json.Add("EnableFirebase", instance.EnableFirebase ? "1" : "0");
        json.Add("EnableNoMovesVideo", instance.EnableNoMovesVideo ? "1" : "0");
        json.Add("FrontsId", instance.FrontsId);
        json.Add("ReplaceableItemsId", instance.ReplaceableItemsId);

        json.Add("AdmobAppID", instance.AdmobAppID);
        json.Add("AdmobBanner", instance.AdmobBanner);
        json.Add("AdmobInterstital", instance.AdmobInterstital);
        json.Add("AdmobReward", instance.AdmobReward);

        json.Add("GMServices", instance.GMServices);

        instance.WritingToFile(instance.ProjectId, json.ToString());

        //save firebase json file
        SaveFirebaseJson(instance.ProjectId);

        //save config
        if (instance.GetComponent<BaseGameConfig>() == null)
            instance.AddGameConfig();

        instance.GetComponent<BaseGameConfig>().SaveConfig();
    }

    /// <summary>
    /// load project data
    /// </summary>
    public static void LoadProjectData()
    {
        string data = instance.ReadFile(instance.ProjectId);

        if (data.Equals("null"))
            return;

        //load data
        LoadDataInternal(data);

        //load json firebase file
        LoadFirebaseJson(instance.ProjectId);

        //Focus game config
        instance.AddGameConfig();

        //load config
        instance.GetComponent<BaseGameConfig>().LoadConfig();
    }

    static void LoadDataInternal(string data)
    {
        JSONClass json = JSON.Parse(data).AsObject;

        instance.TopBarID = json["TopBarID"].Value;
        instance.BottomBarID = json["BottomBarID"].Value;
        instance.BubblesId = json["BubblesId"].Value;
        instance.BackgroundId = json["BackgroundId"].Value;
        instance.MusicID = json["MusicID"].Value;
        instance.GiftsCount = int.Parse(json["GiftsCount"].Value == string.Empty ? "1" : json["GiftsCount"].Value);
        instance.ProductName = json["ProductName"].Value;
        instance.PackageIdAndroid = json["PackageIdAndroid"].Value;
        instance.ChartboostId = json["ChartboostId"].Value;
        instance.ChartboostSecret = json["ChartboostSecret"].Value;
        instance.VersionCode = int.Parse(json["VersionCode"].Value);
        instance.GameAcount = (Acc)int.Parse(json["GameAcount"].Value);
        instance.CurrentGameType = (GameType)int.Parse(json["CurrentGameType"].Value);
        instance.ItemsId = json["ItemsId"].Value;
        instance.LevelsMapId = json["LevelsMapId"].Value;
        instance.MaxLevels = int.Parse(json["MaxLevels"].Value);
        instance.LevelsSetId = string.IsNullOrEmpty(json["LevelsSetId"].Value) ? 1 : int.Parse(json["LevelsSetId"].Value);
        instance.GuiId = json["GuiId"].Value;
        instance.EnableRetantion = json["EnableRetantion"].Value == "1";
        instance.EnableFirebase = json["EnableFirebase"].Value == "1";
        instance.EnableNoMovesVideo = json["EnableNoMovesVideo"].Value == "1";
        instance.FrontsId = json["FrontsId"].Value;
        instance.ReplaceableItemsId = json["ReplaceableItemsId"].Value;

        instance.AdmobAppID = json["AdmobAppID"].Value;
        instance.AdmobBanner = json["AdmobBanner"].Value;
        instance.AdmobInterstital = json["AdmobInterstital"].Value;
        instance.AdmobReward = json["AdmobReward"].Value;

        instance.GMServices = json["GMServices"].Value;
    }

    /// <summary>
    /// set the path
    /// </summary>
    /// <returns></returns>
    static string GetPath()
    {
        return SaveAndReadFromFile.GetRootProjectPath() + "ProjectsData/";
    }

    static string GetFile(int id)
    {
        return id.ToString() + ".txt";
    }

    public string ReadFile(int projectID)
    {
        string lsTextLine = "null";
        try
        {
            if (File.Exists(GetPath() + GetFile(projectID)))
            {
                StreamReader file = File.OpenText(GetPath() + GetFile(projectID));
                lsTextLine = file.ReadLine();
                file.Close();

                if (lsTextLine != null)
                {
                    return lsTextLine;
                }


            }
            else
            {
                Debug.Log("Could not Open the file: " + GetFile(projectID) + " for reading.");
            }
            return lsTextLine;
        }
        catch
        {
            return lsTextLine;
        }

    }

    public void WritingToFile(int projectID, string json)
    {
        if (File.Exists(GetPath() + GetFile(projectID)))
        {
            File.WriteAllText(GetPath() + GetFile(projectID), json);

            Debug.Log("override new file: " + GetFile(projectID));

            return;
        }
        else
        {
            Debug.Log("creating new file: " + GetFile(projectID));
            File.WriteAllText(GetPath() + GetFile(projectID), json);

            return;
        }

    }

    /// <summary>
    /// save firebase json file for each game
    /// </summary>
    /// <param name="projectID"></param>
    static void SaveFirebaseJson(int projectID)
    {
        string fileName = Application.dataPath + "/google-services.json";


        string path = GetPath();

        string dataPath = path + projectID + "google-services.json";

        try
        {
            File.Copy(fileName, dataPath, true);

            return;
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    /// <summary>
    /// load firebase json file for each game
    /// </summary>
    /// <param name="projectID"></param>
    static void LoadFirebaseJson(int projectID)
    {
        string fileName = Application.dataPath + "/google-services.json";

        string dataPath = GetPath() + projectID + "google-services.json";

        try
        {
            File.Copy(dataPath, fileName, true);
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    /// <summary>
    /// explode corrent arrs
    /// this need to applied on each build bc unity
    /// </summary>
    static void ExplodeAAR()
    {
        ExplodeAARSpecific(instance.PackageIdAndroid + ".firebaseinitprovider", "com.google.firebase.firebase-common-16.0.3.aar");

        ExplodeAARSpecific(instance.PackageIdAndroid + ".mobileadsinitprovider", "com.google.android.gms.play-services-ads-lite-17.0.0.aar");
    }

    static void ExplodeAARSpecific(string replace_provider, string aar_file_name)
    {
    }

    static void ChangeManifestAuthority(string manifest, string authority)
    {

        string afterManifest = File.ReadAllText(manifest);

        string before = string.Empty;

        string after = string.Empty;

        for (int i = "android:authorities=\"".Length; i < afterManifest.Length; i++)
        {
            if (afterManifest.Substring(i, "android:authorities=\"".Length).Equals("android:authorities=\""))
            {
                //remove letters
                before = afterManifest.Substring(0, i + "android:authorities=\"".Length);

                //set i
                i += "android:authorities=\"".Length;
                for (; afterManifest[i] != '\"'; i++) ;

                after = afterManifest.Substring(i, afterManifest.Length - i);

                break;
            }
        }

        string updataManifest = before + authority + after;

        File.WriteAllText(manifest, updataManifest);
    }

    public static void CreateDescription()
    {

    }

    public static void RenameFiles()
    {
        int number = 83;
        string path = "/Users/devuser/Desktop/guis/bgs/ScriptFolder/";

        string[] files = Directory.GetFiles(path);

        for (int i = 0; i < files.Length; i++)
        {

            if (files[i].Contains("DS_Store"))
            {
                number--;
                continue;
            }

            try
            {
                string from = files[i];

                string diffFile = path + (number + i).ToString() + ".png";
                File.Move(from, diffFile);
            }
            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }

        }
    }

    public static void AndroidBuildArm()
    {
        if (instance.CurrentGameType == GameType.NON)
        {
            Debug.LogError("GAME TYPE IS NON!!!!");
            return;
        }
    }

    public static void AndroidBuildx86()
    {
        if (instance.CurrentGameType == GameType.NON)
        {
            Debug.LogError("GAME TYPE IS NON!!!!");
            return;
        }
    }

    public static void AndroidBuildBoth()
    {
        if (instance.CurrentGameType == GameType.NON)
        {
            Debug.LogError("GAME TYPE IS NON!!!!");
            return;
        }
    }

    static string GetPathApk(string finish)
    {
        return "/compile/Android/" + instance.ProjectId.ToString() + "/" + instance.ProductName.Replace(" ", "_") + "_V" + instance.VersionCode.ToString() + finish;
    }

    /// <summary>
    /// find package data
    /// </summary>
    public static void PackageFindM()
    {

        //load all project data
        for (int i = 1; i < 400; i++)
        {

            try
            {
                if (File.Exists(GetPath() + GetFile(i)))
                {
                    StreamReader file = File.OpenText(GetPath() + GetFile(i));
                    string data = file.ReadLine();
                    file.Close();

                    if (data != null)
                    {
                        JSONClass json = JSON.Parse(data).AsObject;

                        //found
                        if (json["PackageIdAndroid"].Value == instance.PackageFind)
                        {
                            Debug.Log(data);

                            break;
                        }
                        else
                            continue; //move on to the next file
                    }


                }
                else
                {
                    break;
                }
            }


            catch (System.Exception e)
            {
                Debug.Log(e.Message);
            }
        }
    }

    public static void SetPlugins()
    {
    }
}
