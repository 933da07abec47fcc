using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh scene with empty preferences, the invariant culture, an English system
// and a fixed random seed.
public abstract class GameTest : System.IDisposable
{
    protected Player player;

    protected GameTest()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        PlayerPrefs.FilePath = null;
        UnityEngine.Random.InitState(7);
        ScreenCapture.outputDirectory = Directory.CreateTempSubdirectory().FullName;
        ScreenCapture.captured.Clear();
        Application.openedURLs.Clear();
    }

    protected GameController Game => player.Game;

    // No script of the game may have failed along the way.
    public void Dispose() => Assert.Empty(Engine.exceptions);

    protected Player Start(bool storeOpen = true) => player = new Player(storeOpen);

    // From the home screen through the three scrollers (pages) to the level's start.
    protected string Choose(int format, int type, int level)
    {
        player.Click("m1_Start_Button");
        player.Swipe("m2_Scroller " + format);
        player.Click("m2_Select_Button");
        player.Swipe("m3_Scroller " + type);
        player.Click("m3_Select_Button");
        player.Swipe("m4_Scroller " + level);
        return player.Click("m4_Start_Button");
    }

    protected string Text(string name) => Scene.Find(name).GetComponent<TMPro.TMP_Text>().text;

    protected string Cell(PeriodicTable.Element element) => element.AtomicSymbol + "_" + element.AtomicNumber;

    protected object Private(string name) =>
        typeof(GameController).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(Game);

    protected object Invoke(string name, params object[] arguments) =>
        typeof(GameController).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Game, arguments);

    protected string[] OptionTexts() =>
        Enumerable.Range(1, 4).Select(number => Player.Plain(Text("Option" + number + "_Answer"))).ToArray();
}
