/*
 * Exercises the menu scenes: region choice and connection, portal sign-in through Garter, moves
 * between panels, host settings, room creation, the room list and joining, and the currency and
 * profile texts. Each test reaches its starting point through Menu or Lobby, or loads a scene
 * itself, then acts by clicks and reads PhotonNetwork state, texts and which named objects exist.
 * The Props, Items, Join and Shows helpers build rooms in the fake cloud and read back the
 * resulting list and texts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class MenuTests : GameTest
{
    /// <summary>
    /// Region button names double as CloudRegionCode member names, so each must match one exactly.
    /// </summary>
    static readonly string[] Regions = { "us", "eu", "au", "asia", "jp" };
    /// <summary>
    /// The generic Enum.Parse is case-sensitive here and throws ArgumentException for a name that
    /// is not a member.
    /// </summary>
    static CloudRegionCode Code(string r) { return Enum.Parse<CloudRegionCode>(r); }

    // Each region connects with GameVersion, the lobby replaces the dialog, Change server brings it back.
    [Fact]
    public void RegionConnectsAndChangeServerReturns()
    {
        Menu();
        // The loop relies on each pass ending at the region dialog so the next button can be
        // clicked.
        foreach (string r in Regions)
        {
            Click(r);
            // The connection is expected right after the click and its one frame, before the
            // lobby's 1.2 seconds run.
            Assert.True(PhotonNetwork.connected);
            Assert.Equal(Code(r), PhotonNetwork.CloudRegion);
            Assert.Equal("2.0", PhotonNetwork.gameVersion);
            Assert.NotNull(Find("lob"));
            Assert.Null(Find("serverdialog"));
            Host.Run(1.2f);
            Assert.NotNull(Find("MenuParent"));
            Click("ToChangeServerBtn");
            Assert.False(PhotonNetwork.connected);
            Assert.Null(Find("lob"));
            Assert.NotNull(Find("ChangeServer"));
        }
    }

    // With no network every region button shows the warning and the dialog stays.
    [Fact]
    public void NoNetworkWarnsAndKeepsTheDialog()
    {
        // Reachability is set once and must hold through every scene reload in both loops.
        Host.Reachability = NetworkReachability.NotReachable;
        foreach (bool p in new[] { false, true })
            foreach (string r in Regions)
            {
                // Menu reloads the scene on each pass, so every region starts from a fresh dialog,
                // portal or not.
                Menu(p);
                Click(r);
                Host.Run(1.2f);
                Assert.NotNull(Find("CheckNetwork"));
                Assert.Null(Find("MyObject"));
                Assert.NotNull(Find("ChangeServer"));
                Assert.Null(Find("lob"));
                Assert.Equal(ConnectionState.Disconnected, PhotonNetwork.connectionState);
            }
    }

    // us, eu, asia sign in through Garter with version "prefix.sceneIndex"; au, jp as with ServerChose.
    [Fact]
    public void PortalRegionsSignInThroughGarter()
    {
        foreach (string r in Regions)
        {
            // The cloud is reset on each pass because Menu is not used and each region must
            // connect from scratch; the portal scene here is loaded as "Main".
            PhotonCloud.Reset();
            Scenes.Register(true);
            Host.LoadScene("Main");
            Host.Frame();
            Click(r);
            // us, eu and asia go through Garter; au and jp fall back to the plain connection with
            // the default app id.
            bool g = r != "au" && r != "jp";
            var a = PhotonNetwork.AuthValues;
            Assert.Equal(Code(r), PhotonNetwork.CloudRegion);
            Assert.Equal(g ? "portal.3" : "2.0", PhotonNetwork.gameVersion);
            Assert.Equal(g ? "portal-app" : ServerSettings.DefaultAppID, PhotonNetwork.PhotonServerSettings.AppID);
            if (g)
            {
                Assert.Equal(CustomAuthenticationType.Custom, a.AuthType);
                Assert.Equal("portal-user", a.UserId);
            }
            else Assert.Null(a);
            Assert.NotNull(Find("lob"));
        }
    }

    // open shows panel in place of from; close brings from back.
    static void Opens(string open, string panel, string close, string from)
    {
        Click(open);
        Assert.NotNull(Find(panel));
        Assert.Null(Find(from));
        Click(close);
        Assert.NotNull(Find(from));
        Assert.Null(Find(panel));
    }

    // Name defaults, host panel and back, customize open/close (to menu or server dialog), quit.
    [Fact]
    public void MenuNavigation()
    {
        Lobby();
        var m = MenuUIHandler.instance;
        // The default name is "Guest(" plus one to four digits plus ")" and is also handed to
        // PhotonNetwork.
        Assert.Matches(@"^Guest\(\d{1,4}\)$", m.PlayerNameInput.text);
        Assert.Equal(m.PlayerNameInput.text, PhotonNetwork.playerName);
        Assert.Matches(@"^Room\(\d{1,4}\)$", m.RoomNameInput.text);
        Opens("ToHostBtn", "HostPanel", "ToMenuBtn", "MenuParent");
        // CreateRoomBtn opens the same HostPanel as ToHostBtn.
        Opens("CreateRoomBtn", "HostPanel", "ToMenuBtn", "MenuParent");
        Opens("CustomizeCharacterBtn", "CustomizeMenu", "CloseCustomizeBtn", "MenuParent");
        Assert.True(PhotonNetwork.connected);
        Click("ToChangeServerBtn");
        // Opened from the region dialog, customize returns to that dialog instead of the menu.
        Opens("CustomizeCharacterBtn2", "CustomizeMenu", "CloseCustomizeBtn", "ChangeServer");
        // A region is chosen again so the quit path runs while connected, and quitting must
        // disconnect.
        Click("eu");
        Host.Run(1.2f);
        Click("ToQuitBtn");
        Click("QuitBtn");
        Assert.True(Host.QuitRequested);
        Assert.False(PhotonNetwork.connected);
    }

    // Every host setting cycles and wraps at both ends; the map preview follows its name.
    [Fact]
    public void HostSettingsWrapAtBothEnds()
    {
        Lobby();
        Click("ToHostBtn");
        // Starting values: deathmatch, 4 players, 5 minutes, Warehouse.
        Assert.Equal(new[] { "DM", "4", "5", "Warehouse" }, new[] { Text("GameModeText"), Text("MaxPlayersText"), Text("TimeText"), Text("MapNameText") });
        foreach (var (b, t, v) in new[] {
            ("PlayersLeft", "MaxPlayersText", "12"), ("PlayersRight", "MaxPlayersText", "4"), ("PlayersRight", "MaxPlayersText", "8"),
            ("TimeLeft", "TimeText", "15"), ("TimeRight", "TimeText", "5"), ("TimeRight", "TimeText", "10"),
            ("GMRight", "GameModeText", "ZOMBIES"), ("GMRight", "GameModeText", "TDM"), ("GMLeft", "GameModeText", "ZOMBIES"),
            ("MapLeft", "MapNameText", "Harbor"), ("MapRight", "MapNameText", "Warehouse"), ("MapRight", "MapNameText", "Harbor") })
        {
            Click(b);
            Assert.Equal(v, Text(t));
            // After every click the preview texture's name must equal the shown map name.
            Assert.Equal(Text("MapNameText"), Find<RawImage>("MapImage").texture.name);
        }
    }

    // beginHostBtn shows Loading, creates the room with the chosen settings and loads its map.
    [Fact]
    public void BeginHostCreatesRoomAndLoadsMap()
    {
        Lobby();
        Find<InputField>("PlayerNameInput").text = "Ann";
        Click("ToHostBtn");
        Find<InputField>("RoomNameInput").text = "R1";
        Find<InputField>("RoomPasswordInput").text = "pw";
        // One step right on each: 8 players, Harbor, ZOMBIES and 10 minutes, the values checked on
        // the room below.
        foreach (string b in new[] { "PlayersRight", "MapRight", "GMRight", "TimeRight" }) Click(b);
        // No frame yet: Loading must show and the host panel hide as soon as the click is handled.
        Host.Click(Find<Button>("beginHostBtn"));
        Assert.NotNull(Find("Loading"));
        Assert.Null(Find("HostPanel"));
        // The room and map load only after this frame.
        Host.Frame();
        var r = PhotonNetwork.room;
        Assert.Equal("R1", r.Name);
        Assert.Equal(8, r.MaxPlayers);
        Assert.Equal(new object[] { "pw", "Harbor", "ZOMBIES", 10 }, new[] { r.CustomProperties["Password"], r.CustomProperties["MapName"], r.CustomProperties["GameMode"], r.CustomProperties["Time"] });
        Assert.Equal("Ann", PhotonNetwork.playerName);
        Assert.Equal("Harbor", Scene());
    }

    static Hashtable Props(string pw, string map, string mode)
    {
        var h = new Hashtable { ["MapName"] = map, ["GameMode"] = mode };
        // A null password leaves the key out, which the list shows as unprotected; an empty string
        // still sets the key.
        if (pw != null) h["Password"] = pw;
        return h;
    }

    /// <summary>
    /// Inactive items are included.
    /// </summary>
    static RoomListItem[] Items() { return MenuUIHandler.instance.Content.GetComponentsInChildren<RoomListItem>(true); }

    // The list refreshes every RefreshRate while connected and on ToRefreshBtn; item texts; no "Password" = unprotected.
    [Fact]
    public void RoomListRefreshes()
    {
        Lobby();
        float rate = MenuUIHandler.instance.RefreshRate;
        PhotonCloud.AddRoom("A", Props("pw", "Harbor", "DM"), 2, 8);
        PhotonCloud.AddRoom("B", Props(null, "Warehouse", "TDM"), 1, 4);
        // Rooms added to the cloud do not show until a refresh happens.
        Assert.Empty(Items());
        Host.Run(rate);
        var i = Items();
        Assert.Equal(2, i.Length);
        // Items follow the order the rooms were added, so A is first.
        Assert.Equal("<Color=green>Server</Color> <Color=black>(A)</Color>", i[0].RoomName.text);
        Assert.Equal("<Color=red>(Protected !)</Color>", i[0].RoomPassword.text);
        Assert.Equal("<Color=green>Map</Color> <Color=black>(Harbor)</Color>", i[0].Map.text);
        Assert.Equal("<Color=green>Players</Color> <Color=black>(2/8)</Color>", i[0].Players.text);
        Assert.Equal("<Color=green>Mod</Color> <Color=black>(DM)</Color>", i[0].GameMode.text);
        Assert.Equal("<Color=green>Unprotected!</Color>", i[1].RoomPassword.text);
        Assert.False(i[1]._HasPassword);
        PhotonCloud.AddRoom("C", Props("", "Harbor", "DM"), 0, 4);
        Host.Run(rate);
        Assert.Equal(3, Items().Length);
        PhotonCloud.AddRoom("D", Props("", "Harbor", "DM"), 0, 4);
        // ToRefreshBtn refreshes at once, without waiting for the rate.
        Click("ToRefreshBtn");
        Assert.Equal(4, Items().Length);
        Click("ToChangeServerBtn");
        // After disconnecting, two full rates pass and the list neither refreshes nor clears.
        Host.Run(rate * 2);
        Assert.Equal(4, Items().Length);
    }

    // Lobby with rooms Open (no "Password") and Locked ("pw"); joins one with pw typed in PasswordInput.
    static void Join(string room, string pw)
    {
        // The cloud is reset because Join runs several times in one test and the rooms would
        // otherwise pile up.
        PhotonCloud.Reset();
        Lobby();
        PhotonCloud.AddRoom("Open", Props(null, "Harbor", "DM"), 1, 8);
        PhotonCloud.AddRoom("Locked", Props("pw", "Warehouse", "TDM"), 1, 8);
        Click("ToRefreshBtn");
        Find<InputField>("PasswordInput").text = pw;
        // The JoinBtn index picks the item, which relies on the list keeping the order Open,
        // Locked.
        Click("JoinBtn", Array.IndexOf(new[] { "Open", "Locked" }, room));
        // The join and scene load finish on this frame.
        Host.Frame();
    }

    // Unprotected joins whatever is typed; protected only with its password.
    [Fact]
    public void JoinRoomFromTheList()
    {
        Join("Open", "x");
        Assert.Equal("Open", PhotonNetwork.room.Name);
        Assert.Equal("Harbor", Scene());
        Join("Locked", "bad");
        // A wrong password leaves the player in the menu with no room and no Loading screen.
        Assert.Null(PhotonNetwork.room);
        Assert.NotNull(Find("MenuParent"));
        Assert.Null(Find("Loading"));
        Join("Locked", "pw");
        Assert.Equal("Locked", PhotonNetwork.room.Name);
        Assert.Equal("Warehouse", Scene());
    }

    static void Shows(string v)
    {
        var m = MenuUIHandler.instance;
        // All three currency texts must show the same value.
        foreach (Text t in new[] { m.CurrentText, m.CharCustomizerText, m.WepCustomizerText }) Assert.Equal(v, t.text);
    }

    // 5000 on the first run, kept in PlayerPrefs, "$n" on the three texts every frame.
    [Fact]
    public void CurrencyDefaultsIsKeptAndShown()
    {
        Menu();
        Assert.Equal(5000, PlayerPrefs.GetInt("Currency"));
        Shows("$5000");
        // Changing the static value alone must reach the texts after a frame.
        PlayerConfigSettings.Currency = 42;
        Host.Frame();
        Shows("$42");
        // A saved value replaces the static one when the menu scene is loaded again.
        PlayerPrefs.SetInt("Currency", 1234);
        Menu();
        Assert.Equal(1234, PlayerConfigSettings.Currency);
        Shows("$1234");
    }

    // The profile setters fill their texts and the rank image.
    [Fact]
    public void ProfileTexts()
    {
        Menu();
        var m = MenuUIHandler.instance;
        var tex = Scenes.RankDb.RankDatabase[2].RankTexture;
        m.SetKillsText("1"); m.SetDeathsText("2"); m.SetWinsText("3"); m.SetLoseText("4");
        m.SetGamesPlayedText("5"); m.SetLevelText("6"); m.SetPlayersText("7"); m.SetRankImage(tex);
        Host.Frame();
        Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7" }, new[] { m.KillsText.text, m.DeathsText.text, m.WinsText.text, m.LoosesText.text, m.GamesPlayedText.text, m.LevelText.text, m.PlayersText.text });
        Assert.Same(tex, m.RankImage.texture);
        // Players and rooms overwrite the "7" set above and go to both the menu and host-panel
        // texts.
        m.UpdateRoomsAndPlayers("8", "9");
        Assert.Equal(new[] { "Players (8)", "Players (8)", "Rooms (9)", "Rooms (9)" }, new[] { m.PlayersText.text, m.HostPlayersText.text, m.RoomsText.text, m.HostRoomsText.text });
    }

    // The region chooser's Awake loads the saved currency and lists the four characters.
    [Fact]
    public void ActivateMeOnAwake()
    {
        foreach (bool p in new[] { false, true })
        {
            // The list is cleared first so the assertion proves Awake filled it.
            PlayerConfigSettings.CharacterModels.Clear();
            PlayerPrefs.SetInt("Currency", 777);
            Scenes.Register(p);
            // No frame runs: loading the scene alone must run Awake.
            Host.LoadScene("MainMenu");
            Assert.Equal(777, PlayerConfigSettings.Currency);
            Assert.Equal(Scenes.Characters, PlayerConfigSettings.CharacterModels);
        }
    }
}
