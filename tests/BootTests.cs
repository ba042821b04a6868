/*
 * tests of how the first scene boots from Resources/config.txt. They check the project values
 * read, the game type that picks the override-events and config components, and the order in which
 * ManageStart runs on IManageStart components. Probe records each ManageStart call by its priority
 * in one static list that all instances share, so a test clears the list before starting.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests : SceneTest
{
    public class Probe : MonoBehaviour, IManageStart
    {
        /// <summary>
        /// static so one list gathers calls from every probe; nothing resets it between tests,
        /// hence the Clear before use.
        /// </summary>
        public static List<int> started = new List<int>();
        public int priority;

        public void ManageStart()
        {
            started.Add(priority);
        }

        public int Priority()
        {
            return priority;
        }
    }

    [Fact]
    public void BootsFromTheConfig()
    {
        var selector = ProjectSelector.instance;
        Assert.Equal("Bubble Shooter", selector.ProductName);
        Assert.Equal(100, selector.MaxLevels);
        Assert.IsType<BubbleShooter.BubbleShooterOverrideEvents>(OverRideEvents.instance);
        Assert.Same(selector.gameObject, OverRideEvents.instance.gameObject);
        Assert.IsType<BubbleShooterGameConfig>(selector.GetComponent<BaseGameConfig>());
        Assert.NotNull(GameObject.Find("Map"));
        Assert.False(PiggyBankPanel.instance.gameObject.activeSelf);
        // runs frames past one second so anything the boot schedules in that time executes; the
        // test fails on any exception thrown there.
        Run(1.1f);
    }

    [Fact]
    public void TrueStartsRunHighestPriorityFirstOverInactiveObjects()
    {
        var hidden = new GameObject("Hidden");
        // the inactive object's probe is still expected to start, so SetUpConfig must reach
        // components on inactive objects too.
        hidden.SetActive(false);
        hidden.AddComponent<Probe>().priority = 3;
        new GameObject("Low").AddComponent<Probe>().priority = 1;
        new GameObject("High").AddComponent<Probe>().priority = 5;
        // cleared after the probes exist and before SetUpConfig, so only this call's starts are
        // recorded, expected highest first: 5, 3, 1.
        Probe.started.Clear();

        ProjectSelector.instance.GetComponent<BaseGameConfig>().SetUpConfig();

        Assert.Equal(new[] { 5, 3, 1 }, Probe.started);
    }

    [Theory]
    [InlineData(ProjectSelector.GameType.BlockBlast, typeof(BlockBlast.BloackBlastOverRideEvents), typeof(BaseGameConfig))]
    [InlineData(ProjectSelector.GameType.MatchThreeTwo, typeof(MatchThreeTwo.MatchThreeTwoOverRideEvents), typeof(MathThreeTwoGameConfig))]
    public void BootsTheConfigsGameType(ProjectSelector.GameType type, System.Type events, System.Type config)
    {
        var path = DataPath("Resources/config.txt");
        // puts the game type's integer in place of the quoted "1" in the copied config; the
        // Replace only takes effect if the stored value is exactly that text.
        File.WriteAllText(path, File.ReadAllText(path).Replace("\"CurrentGameType\":\"1\"", "\"CurrentGameType\":\"" + (int)type + "\""));

        // booting again reads the edited config.
        FirstScene.Load();

        Assert.IsType(events, OverRideEvents.instance);
        Assert.IsType(config, ProjectSelector.instance.GetComponent<BaseGameConfig>());
        Assert.NotNull(GameObject.Find("Map"));
    }

    [Fact]
    public void LoadedGameTypeReplacesTheConfig()
    {
        var selector = ProjectSelector.instance;
        selector.CurrentGameType = ProjectSelector.GameType.MatchThreeTwo;
        // saving and then loading with a new game type must leave a single BaseGameConfig, the
        // MatchThreeTwo one, rather than adding it beside the old one.
        ProjectSelector.SaveProjectData();

        ProjectSelector.LoadProjectData();

        Assert.IsType<MathThreeTwoGameConfig>(Assert.Single(selector.gameObject.GetComponents<BaseGameConfig>()));
    }
}
