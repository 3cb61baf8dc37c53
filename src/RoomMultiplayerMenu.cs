using System.Collections.Generic;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// Map-scene match state: teams, pause, quality, joining and spawning, the round timer and
/// leaving. InGameUI shows it.
/// </summary>
public class RoomMultiplayerMenu : MonoBehaviour
{
    [System.Serializable]
    public class Team
    {
        public string teamName;
    }

    [System.Serializable]
    public class Quality
    {
        public string QualityName;
    }

    public static RoomMultiplayerMenu instance;

    [Header("Teams")]
    public Team team_1 = new Team();
    public Team team_2 = new Team();
    public Color team_1_Color;
    public Color team_2_Color;
    [HideInInspector]
    public int teamnumb1;
    [HideInInspector]
    public int teamnumb2;

    [Header("Spawn")]
    public Transform spawnPoint;

    [Header("Settings")]
    public List<Quality> _Qualities = new List<Quality>();
    public int _SelectedQuality;
    public float sens;
    public string sensfix;

    [HideInInspector]
    public string gameMode;
    // Starts paused so the join panel shows.
    [HideInInspector]
    public bool isPaused = true;
    [HideInInspector]
    public List<PhotonPlayer> allPlayers = new List<PhotonPlayer>();

    private GameObject myPlayer;
    private float roundTime;
    private bool timed;
    private bool gameEnded;

    void Awake()
    {
        instance = this;
        gameMode = (string)PhotonNetwork.room.CustomProperties["GameMode"];
        // The room's "Time" is in minutes; a room without one has no time limit.
        object minutes = PhotonNetwork.room.CustomProperties["Time"];
        if (minutes is int)
        {
            roundTime = (int)minutes * 60f;
            timed = true;
        }
    }

    void Update()
    {
        if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.Escape))
        {
            isPaused = !isPaused;
        }
        if (timed && !gameEnded)
        {
            roundTime -= Time.deltaTime;
            InGameUI.instance.SetRoundTime(roundTime);
            if (roundTime <= 0)
            {
                gameEnded = true;
                InGameUI.instance.SetGameEnded("Time is up!");
            }
        }
    }

    public void SetQuality()
    {
        QualitySettings.SetQualityLevel(_SelectedQuality, true);
    }

    public void JoinTeam1()
    {
        JoinTeam(team_1.teamName, 1);
    }

    public void JoinTeam2()
    {
        JoinTeam(team_2.teamName, 2);
    }

    /// <summary>
    /// Free-for-all (DM): the roster card goes to the FFA list (4) and charID picks the character.
    /// </summary>
    public void Join(int charID)
    {
        InGameUI.instance.Switch(4, PhotonNetwork.player.NickName, PhotonNetwork.GetPing(), 0, 0);
        Spawn(PlayerConfigSettings.CharacterModels[charID]);
    }

    public void LeaveRoom()
    {
        PhotonNetwork.LeaveRoom();
    }

    // Photon callback once the room is left.
    void OnLeftRoom()
    {
        PhotonNetwork.LoadLevel("MainMenu");
    }

    // MultiplayerChat colours a sender by the "TeamName" set here.
    private void JoinTeam(string teamName, int teamID)
    {
        Hashtable props = new Hashtable();
        props["TeamName"] = teamName;
        PhotonNetwork.player.SetCustomProperties(props);
        InGameUI.instance.Switch(teamID, PhotonNetwork.player.NickName, PhotonNetwork.GetPing(), 0, 0);
        Spawn(PlayerConfigSettings.CharacterModels[PlayerConfigSettings.PlayerCharacterModel]);
    }

    // A rejoin replaces the player spawned before; a dead one is already gone.
    private void Spawn(string character)
    {
        if (myPlayer != null)
        {
            PhotonNetwork.Destroy(myPlayer);
        }
        myPlayer = PhotonNetwork.Instantiate(character, spawnPoint.position, spawnPoint.rotation, 0);
        isPaused = false;
    }
}
