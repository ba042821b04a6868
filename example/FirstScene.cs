using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// the first scene, built in code as Unity loads it: objects set up inactive, then activated
/// </summary>
public static class FirstScene
{
    static List<GameObject> roots;

    /// <summary>
    /// load the first scene
    /// </summary>
    public static void Load()
    {
        Engine.Clear();
        roots = new List<GameObject>();

        //enabled after config load
        var map = Make("Map", null, "0");
        map.AddComponent<PiggyBankMapButton>();
        map.AddComponent<Common>().CurrencyText = map.GetComponent<Text>();

        var selector = Make("ProjectSelector").AddComponent<ProjectSelector>();
        selector.CurrentGameType = ProjectSelector.GameType.BubbleShooter;
        selector.ProjectId = 1;
        selector.EnableAfterConfigLoad = new[] { map };

        var services = Make("Services");
        services.AddComponent<AnalyticsHandler>();
        services.AddComponent<AudioSource>();
        services.AddComponent<Audio>().Clips = new[] { new AudioClip { name = "Click" } };
        services.AddComponent<FirebaseImp>();
        services.AddComponent<IAPMobile>();
        services.AddComponent<AdsManager>();
        services.AddComponent<SaveAndReadFromFile>();
        Make("Ads").AddComponent<ApplovinAdsImp>();

        //hidden until shown
        var panelObject = Make("PiggyBankPanel");
        var panel = panelObject.AddComponent<PiggyBankPanel>();
        panel.descriptionText = new List<GameObject> { Make("Description1", panelObject, "Collect 50 coins to open the piggy bank"), Make("Description2", panelObject, "Open the piggy bank now"), Make("Description3", panelObject, "The piggy bank is full") };
        panel.ButtonText = new List<GameObject> { Make("Close", panelObject, "Close"), Make("Take", panelObject, "Take coins") };
        panel.CoinsText = Make("Coins", panelObject, "").GetComponent<Text>();

        //screenshot set
        var sets = Make("Sets");
        Make("BlockBlastTile", sets, null, "tile").AddComponent<BlockBlast.Tile>().ScreenShotSprite = new Sprite { name = "tile_ss" };
        var hidden = Make("HiddenBlockBlastTile", sets, null, "tile");
        hidden.AddComponent<BlockBlast.Tile>().ScreenShotSprite = new Sprite { name = "tile_ss" };
        hidden.SetActive(false);
        Make("MatchThreeTile", sets, null, "gem").AddComponent<MatchThreeTwo.Tile>().ScreenShotSprite = new Sprite { name = "gem_ss" };
        Make("TextsHolder");
        var texts = Make("Texts");
        texts.transform.localPosition = new Vector3 { x = 3, y = 2 };
        for (int i = 0; i < 3; i++)
        {
            var text = Make(i == 0 ? "Template" : "Text" + i, texts);
            var back = Make(text.name + "Back", text, null, "back").GetComponent<SpriteRenderer>();
            var front = Make(text.name + "Front", text, null, "front").GetComponent<SpriteRenderer>();
            if (i == 0)
            {
                back.color = new Color(1, 0, 0);
                front.color = new Color(0, 0, 1);
            }
        }
        Make("ScreenShot").AddComponent<ScreenShotCreator>().SetsParent = sets.transform;

        roots.Remove(map);
        roots.Remove(panelObject);
        foreach (var root in roots)
            root.SetActive(true);
    }

    //an inactive root, or a child, with its text or sprite
    static GameObject Make(string name, GameObject parent = null, string text = null, string sprite = null)
    {
        var gameObject = new GameObject(name);
        if (parent == null)
        {
            gameObject.SetActive(false);
            roots.Add(gameObject);
        }
        else
            gameObject.transform.SetParent(parent.transform);
        if (text != null)
            gameObject.AddComponent<Text>().text = text;
        if (sprite != null)
            gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
        return gameObject;
    }
}
