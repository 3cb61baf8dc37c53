/*
 * Exercises the in-match scene: each test first calls Match, which hosts a room from the menu and
 * lands in its map scene, then drives InGameUI, RoomMultiplayerMenu and the chat through clicks,
 * key presses and direct calls. Results are read from scene objects, the local player's custom
 * properties and the calls recorded in PhotonCloud.Sent. The shared helpers below read the
 * singletons and flatten roster containers into strings so whole rosters can be compared in one
 * assertion.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests : GameTest
{
    /// <summary>
    /// G and R read the instance on every use rather than caching it, so after a scene reload they
    /// give whatever instance is set at that point.
    /// </summary>
    static InGameUI G { get { return InGameUI.instance; } }
    static RoomMultiplayerMenu R { get { return RoomMultiplayerMenu.instance; } }
    /// <summary>
    /// Inactive cards count too. Each card becomes its playerName joined directly to its Kills
    /// text, so name "A" with "Kills [3]" gives "AKills [3]".
    /// </summary>
    static string[] Cards(GameObject c) { return c.GetComponentsInChildren<TeamsListItem>(true).Select(t => t.playerName + t.Kills.text).ToArray(); }

    /// <summary>
    /// ZOMBIES is expected to reuse the team panels, so it shares TDMUI with TDM.
    /// </summary>
    [Theory, InlineData("TDM", "TDMUI"), InlineData("DM", "DMUI"), InlineData("ZOMBIES", "TDMUI")]
    public void ModeShowsOnlyItsPanels(string mode, string ui)
    {
        Match(mode);
        // Each panel exists as two objects, indexed 0 and 1; both must be present when the panel
        // belongs to the mode and both absent otherwise.
        foreach (string g in new[] { "TDMUI", "DMUI" })
            for (int i = 0; i < 2; i++) Assert.Equal(g == ui, Find(g + "[" + i + "]") != null);
    }

    [Fact]
    public void JoinTeamSetsNameMovesCardSpawnsAndCloses()
    {
        Match();
        // The nickname is read before joining so the card text can be built from it.
        string me = PhotonNetwork.player.NickName;
        // "Parent" is up before any team is chosen and must be gone once a team is joined.
        Assert.NotNull(Find("Parent"));
        Assert.True(Click("JoinTeam2Btn"));
        Assert.Equal("Blue", PhotonNetwork.player.CustomProperties["TeamName"]);
        Assert.Equal(new[] { me + "Kills [0]" }, Cards(G.Team2Content));
        Assert.Equal(new Vector3(0, 1, 0), Find("Mercenary(Clone)").transform.position);
        Assert.Null(Find("Parent"));
        // Escape comes before the second click, which must then be accepted.
        Key(KeyCode.Escape);
        Assert.True(Click("JoinTeam1Btn"));
        // The extra frame lets the team switch finish before the roster and properties are read.
        Host.Frame();
        Assert.Equal("Red", PhotonNetwork.player.CustomProperties["TeamName"]);
        Assert.Empty(Cards(G.Team2Content));
        Assert.Single(Cards(G.Team1Content));
        // Switching teams must leave exactly one Mercenary clone, so the first spawn is gone.
        Assert.Single(Host.SceneObjects, g => g.name == "Mercenary(Clone)");
    }

    [Fact]
    public void DeathmatchJoinsAsCharacterAndDisablesIt()
    {
        Match("DM");
        Assert.True(Click("FFAJoinAsSwatBtn"));
        Assert.NotNull(Find("SWAT(Clone)"));
        Assert.Single(Cards(G.FFAContentParent));
        // A deathmatch join sets no TeamName.
        Assert.Null(PhotonNetwork.player.CustomProperties["TeamName"]);
        Assert.Null(Find("Parent"));
        Key(KeyCode.Escape);
        // Once SWAT is chosen its own button no longer reacts, while the other character's button
        // does.
        Assert.False(Click("FFAJoinAsSwatBtn"));
        Assert.True(Click("FFAJoinAsZombieBtn"));
        Host.Frame();
        // The frame lets the old character be removed before the scene is searched.
        Assert.Null(Find("SWAT(Clone)"));
        Assert.NotNull(Find("Zombie(Clone)"));
        Assert.Equal(2, PlayerConfigSettings.FFA_Last_Selected_Character);
    }

    [Fact]
    public void LargerTeamCannotBeJoined()
    {
        Match();
        Click("JoinTeam1Btn");
        Key(KeyCode.Escape);
        // After joining Red the teams stand at one and zero, so only the smaller Blue side stays
        // open.
        Assert.Equal("Red [ 1 ]", Text("Team1Text"));
        Assert.Equal("Blue [ 0 ]", Text("Team2Text"));
        Assert.Equal("1", Text("Team1CountText"));
        Assert.False(G.JoinTeam1Btn.interactable);
        Assert.False(Click("JoinTeam1Btn"));
        Assert.True(G.JoinTeam2Btn.interactable);
        // One more Blue card evens the counts at one each, which must enable both join buttons
        // after a frame.
        G.CreateNewItemInTeamsList(2, "Other", 0, 0, 0);
        Host.Frame();
        Assert.True(G.JoinTeam1Btn.interactable && G.JoinTeam2Btn.interactable);
        Assert.Equal("Red", Text("team_1Number"));
    }

    [Fact]
    public void RosterKeepsOneCardPerName()
    {
        Match();
        // The first card for "A" goes to Team1; the second call for the same name, with team 2,
        // must leave it in Team1 and only change its text to Kills [3], the fourth argument of
        // that call.
        G.CreateNewItemInTeamsList(1, "A", 5, 1, 2);
        G.CreateNewItemInTeamsList(2, "A", 6, 3, 4);
        G.CreateNewItemInTeamsList(3, "S", 0, 0, 0);
        G.CreateNewItemInTeamsList(4, "F", 0, 0, 0);
        // Team 9 adds no card to any of the four containers checked here.
        G.CreateNewItemInTeamsList(9, "X", 0, 0, 0);
        Assert.Equal(new[] { "AKills [3]" }, Cards(G.Team1Content));
        Assert.Equal(new[] { "S", "F", "A" }, new[] { G.SpectatorContent, G.FFAContentParent, G.Team1Content }.Select(c => Cards(c).Single().Substring(0, 1)));
        // Three players: A counted once, S and F; X is not counted.
        Assert.Equal(3, G.TeamPlayers.Count);
        // Switch moves A's card to Team2 with the new kills and is expected to go out to all
        // clients, buffered.
        G.Switch(2, "A", 0, 9, 0);
        Host.Frame();
        Assert.Empty(Cards(G.Team1Content));
        Assert.Equal(new[] { "AKills [9]" }, Cards(G.Team2Content));
        Assert.Equal(PhotonTargets.AllBuffered, PhotonCloud.Sent.Last().target);
        G.RemoveTarget("A");
        // Removing a name with no card changes nothing, so the count drops by one only, from 3 to
        // 2.
        G.RemoveTarget("Nobody");
        Host.Frame();
        Assert.Empty(Cards(G.Team2Content));
        Assert.Equal(2, G.TeamPlayers.Count);
    }

    [Fact]
    public void PauseMenuResumesCyclesQualityAndKeepsSliders()
    {
        Match();
        Assert.NotNull(Find("Parent"));
        // Sensitivity starts at 1.5 and is saved to PlayerPrefs; the saved audio value matches the
        // listener's volume.
        Assert.Equal(1.5f, R.sens);
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("sens"));
        Assert.Equal(AudioListener.volume, PlayerPrefs.GetFloat("audio"));
        // One step left from the starting level lands on High, level 2; two steps right then land
        // on Medium, level 1.
        Click("QualityLeftBtn");
        Assert.Equal("High", Text("QualityText"));
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Click("QualityRightBtn");
        Click("QualityRightBtn");
        Assert.Equal("Medium", Text("QualityText"));
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        // Setting a stub Slider's value fires onValueChanged, which is how R.sens and the listener
        // volume follow.
        Find<Slider>("SensSlider").value = 3f;
        Find<Slider>("AudioSlider").value = 0.4f;
        Assert.Equal(3f, R.sens);
        Assert.Equal(0.4f, AudioListener.volume);
        Click("ResumeBtn");
        Assert.Null(Find("Parent"));
        // Reloading the map scene must keep sensitivity, the slider position and the volume from
        // before.
        Host.LoadScene("Warehouse");
        Host.Frame();
        Assert.Equal(3f, R.sens);
        Assert.Equal(3f, Find<Slider>("SensSlider").value);
        Assert.Equal(0.4f, AudioListener.volume);
    }

    [Fact]
    public void DisconnectRemovesCardPostsLeavesAndReturnsToMenu()
    {
        Match();
        Click("JoinTeam1Btn");
        Key(KeyCode.Escape);
        // Host.Click runs no frame, so the checks up to the room state see what the click handler
        // did at once.
        Host.Click(Find<Button>("DisconnectBtn"));
        Assert.NotNull(Find("Loading"));
        Assert.Empty(G.TeamPlayers);
        Assert.Contains(Host.Log, l => l.Contains("Garter: posting"));
        Assert.Null(PhotonNetwork.room);
        // The return to the menu only shows after the scene load runs, here within 0.1 seconds.
        Host.Run(0.1f);
        Assert.Equal("MainMenu", Scene());
        Assert.NotNull(Find("lob"));
    }

    [Fact]
    public void HudShowsWhatItIsGiven()
    {
        Match();
        var t = new Texture2D(2, 2);
        G.SetPlayerHP(75);
        G.SetPlayerAmmo("30/90");
        G.SetPlayerWeaponTexture(t);
        G.SetPlayerWeaponName("AK47");
        G.SetLeadingPlayer("Bob");
        G.SetTeamScore(3, 4);
        G.UpdateCurrencyText();
        // Texts are checked in pairs by position: "75" in PlayerHealthUI, "Red 3" in Team1Score,
        // "$5000" in CurrencyText and so on.
        Assert.Equal(new[] { "75", "30/90", "AK47", "Red 3", "Blue 4", "$5000" }, new[] { "PlayerHealthUI", "ammoText", "WeaponName", "Team1Score", "Team2Score", "CurrencyText" }.Select(Text));
        Assert.Same(t, G.WeaponImage.texture);
        Assert.Equal("Leading Player (Bob)", G.FFALeadingPlayer.text);
        // Fractional seconds must still give the shown texts: 125.7 shows "2:06", 59.7 shows
        // "0:59", and a negative time shows "0:00" instead of a minus sign.
        foreach (var (s, v) in new[] { ("2:06", 125.7f), ("0:59", 59.7f), ("0:00", -3f) })
        {
            G.SetRoundTime(v);
            Assert.Equal(s, Text("RoundTimerTime"));
        }
        G.SetGameEnded("Over");
        Assert.Equal("Over", Text("GameEndingText"));
    }

    [Fact]
    public void RoundTimerCountsDownAndEndsTheGame()
    {
        Match();
        // Match ran 0.1 seconds of a five-minute round, so the timer already reads 4:59.
        Assert.Equal("4:59", Text("RoundTimerTime"));
        Host.Run(60);
        Assert.Equal("3:59", Text("RoundTimerTime"));
        Assert.Null(Find("GameEnding"));
        // 300.1 seconds in all have passed: the timer stops at 0:00 and the end text appears.
        Host.Run(240);
        Assert.Equal("0:00", Text("RoundTimerTime"));
        Assert.Equal("Time is up!", Text("GameEndingText"));
    }

    [Fact]
    public void ChatSendsWithTeamColourAndDropsOldest()
    {
        Match();
        Click("JoinTeam1Btn");
        // The chat content is taken before typing so its children can be counted throughout.
        var c = MultiplayerChat.SP.chatScrollRect.content;
        Key(KeyCode.T);
        Assert.NotNull(Find("chatInputField"));
        Assert.True(R.isPaused);
        // A frame runs between opening the field and typing so the field is live before text is
        // set.
        Host.Frame();
        Find<InputField>("chatInputField").text = "hi";
        Key(KeyCode.Return);
        Assert.Null(Find("chatInputField"));
        Assert.False(R.isPaused);
        // Team Red gives the #FF0000 colour, and the message is shown with a space in front of it.
        Assert.Equal("<color=#FF0000>  " + PhotonNetwork.player.NickName + ": </color><color=white> hi</color>", c.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(("SendChatMessage", PhotonTargets.All), (PhotonCloud.Sent.Last().method, PhotonCloud.Sent.Last().target));
        int n = PhotonCloud.Sent.Count;
        // Return reopens the field and, after a frame, Return on empty text closes it with nothing
        // sent and no new line.
        Key(KeyCode.Return);
        Host.Frame();
        Key(KeyCode.Return);
        Assert.Null(Find("chatInputField"));
        Assert.Equal(n, PhotonCloud.Sent.Count);
        Assert.Equal(1, c.childCount);
        // Ten Blue messages on top of the one Red line leave ten lines with the Red one gone, so
        // the list keeps only the newest ten.
        for (int i = 0; i < 10; i++) MultiplayerChat.SP.photonView.RPC("SendChatMessage", PhotonTargets.All, " m" + i, "Blue");
        Host.Frame();
        Assert.Equal(10, c.childCount);
        Assert.StartsWith("<color=#0000FF>", c.GetChild(0).GetComponent<Text>().text);
        Assert.EndsWith(" m9</color>", c.GetChild(9).GetComponent<Text>().text);
    }

    [Fact]
    public void RankIconShowsOnEveryClient()
    {
        Match();
        Click("JoinTeam1Btn");
        // The rank icon is set through the spawned character's RankChecker and must be sent to all
        // clients, buffered.
        Find<RankChecker>("Mercenary(Clone)").SetRankIcon(2);
        Assert.Same(Scenes.RankDb.RankDatabase[2].RankTexture, Find<RawImage>("rankIconDisplay").texture);
        Assert.Equal(PhotonTargets.AllBuffered, PhotonCloud.Sent.Last().target);
    }
}
