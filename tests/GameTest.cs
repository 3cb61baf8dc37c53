using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine, the cloud and the game's statics are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine, cloud, portal and game state, with the example's scenes.
public abstract class GameTest
{
    static readonly (FieldInfo, object)[] First = new[] { typeof(PlayerConfigSettings), typeof(checkwebforpirate), typeof(ConnectMenu) }
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public)).Select(f => (f, f.GetValue(null))).ToArray();

    protected GameTest()
    {
        Host.Reset();
        PhotonCloud.Reset();
        Garter.Reset();
        // The game's statics back to their values at the start of the run.
        foreach (var (f, v) in First) f.SetValue(null, v is IList l ? System.Activator.CreateInstance(f.FieldType, l) : v);
        Scenes.Register();
    }

    protected static GameObject Find(string name, int n = 0) { return Scenes.Find(name, n); }
    protected static T Find<T>(string name, int n = 0) where T : Component { return Scenes.Find<T>(name, n); }
    protected static string Text(string name) { return Find<Text>(name).text; }
    protected static string Scene() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }

    // Presses the key for one frame.
    protected static void Key(KeyCode k) { Host.Press(k); Host.Frame(); Host.Release(k); }

    // Clicks as a player would (only an interactable, active button reacts), then runs a frame.
    protected static bool Click(string name, int n = 0)
    {
        bool ran = Host.Click(Find<Button>(name, n));
        Host.Frame();
        return ran;
    }

    // The menu scene after its first frame (Start has wired the buttons).
    protected static void Menu(bool portal = false)
    {
        if (portal) Scenes.Register(true);
        Host.LoadScene("MainMenu");
        Host.Frame();
    }

    // Connected to a region, the lobby showing.
    protected static void Lobby(string region = "eu")
    {
        Menu();
        Click(region);
        Host.Run(1.2f);
    }

    // Hosts a room of that mode from the menu and lands in its map scene.
    protected static void Match(string mode = "TDM")
    {
        Lobby();
        Click("ToHostBtn");
        while (Text("GameModeText") != mode) Click("GMRight");
        Click("beginHostBtn");
        Host.Run(0.1f);
    }

    protected static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }
}
