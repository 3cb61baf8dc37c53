/*
 * Drives the lobby menu. Start wires every button, and the host-room options are kept as wrapping
 * indexes into the inspector lists; CreateRoomContinue passes the chosen values to
 * ConnectMenu.CreateRoom. The room list is rebuilt from PhotonNetwork.GetRoomList, both when the
 * refresh button is pressed and on a repeating timer that only acts while connected, with one
 * RoomListItem instantiated per room. Panel methods toggle MenuParent, HostPanel, Loading,
 * ChangeServer and CustomizeMenu, and record in lastMenu where closing the customize screen should
 * return. Awake publishes the instance before any Start runs, so RoomListItem can reach the shared
 * password field and SetLoading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MenuUIHandler : MonoBehaviour
{
    [Header("Button")]
    public Button CreateRoomBtn;
    public Button ChangeServerBtn;
    public Button QuitBtn;
    public Button ToChangeServerBtn;
    public Button ToHostBtn;
    public Button ToQuitBtn;
    public Button ToRefreshBtn;
    public Button ToMenuBtn;
    public Button beginHostBtn;
    public Button CustomizeCharacterBtn;
    public Button CustomizeCharacterBtn2;

    [Header("Buttons")]
    [Header("GameModes")]
    public Button GMRight;
    public Button GMLeft;

    [Header("Players")]
    public Button PlayersRight;
    public Button PlayersLeft;

    [Header("Time")]
    public Button TimeRight;
    public Button TimeLeft;

    [Header("Map")]
    public Button MapRight;
    public Button MapLeft;

    [Header("Inputs")]
    public InputField PlayerNameInput;
    public InputField SearchRoomNameInput;
    public InputField PasswordInput;

    [Header("Texts")]
    public Text RoomsText;
    public Text PlayersText;
    public Text LevelText;
    public Text KillsText;
    public Text DeathsText;
    public Text WinsText;
    public Text LoosesText;
    public Text GamesPlayedText;
    public Text MapNameText;

    [Header("Images")]
    public RawImage RankImage;

    [Header("Components")]
    public ConnectMenu menu;

    [Header("GameObjects")]

    public GameObject MenuParent;
    public GameObject HostPanel;
    public GameObject Loading;
    public GameObject ChangeServer;

    /// <summary>
    /// Index into MaxPlayers, not a player count; the arrow buttons wrap it at both ends.
    /// </summary>
    [HideInInspector]
    public int Players;

    /// <summary>
    /// Index into GameModes; the arrow buttons wrap it like Players.
    /// </summary>
    [HideInInspector]
    public int gameMode;

    /// <summary>
    /// Index into Times; CreateRoomContinue sends Times[time], not the index.
    /// </summary>
    [HideInInspector]
    public int time;

    /// <summary>
    /// Index into Maps; it selects both the preview texture and the name sent when creating a room.
    /// </summary>
    [HideInInspector]
    public int map;

    [HideInInspector]
    public int weapon;

    [Header("Host Texts")]
    public Text MaxPlayersText;
    public Text GameModeText;
    public Text TimeText;
    public Text HostRoomsText;
    public Text HostPlayersText;
    public Text WeaponText;

    [Header("Host Images")]
    public RawImage MapImage;

    [Header("Host Inputs")]
    public InputField RoomNameInput;
    public InputField RoomPasswordInput;

    [Header("HostMenu")]
    public List<int> MaxPlayers = new List<int>();
    public List<string> GameModes = new List<string>();
    public List<int> Times = new List<int>();
    public List<AllMaps> Maps = new List<AllMaps>();
    public List<WepsAllowing> Weapons = new List<WepsAllowing>();
    /// <summary>
    /// Copied into gameMode by ApplyDefaults, so GameModes needs at least two entries or
    /// FirstTimeUI throws on its first lookup.
    /// </summary>
    public int GameModeDefault = 1;

    [Header("GameObject List View")]
    public GameObject Content;
    public GameObject contentItem;

    [Header("Rooms")]
    public RoomInfo[] AllRooms;

    [Header("Refreshing List Of Rooms")]
    public float RefreshTime = 1.5f;
    public float RefreshRate = 2.0f;
    [Header("CustomizeChar")]
    public GameObject CustomizeMenu;

    /// <summary>
    /// Assigned in Awake, so a second handler in the scene would replace the first as the target of
    /// RoomListItem's calls.
    /// </summary>
    public static MenuUIHandler instance;

    [Header("Default")]
    public int PlayersDefault = 0;
    public int MapDefault = 0;
    public int TimeDefault = 0;

    [Header("Text Currency")]
    public Text CurrentText;
    public Text CharCustomizerText;
    public Text WepCustomizerText;

    public List<GameObject> CharactersDisplay = new List<GameObject>();

    /// <summary>
    /// "main" makes CustomizeCharMenuClose return to the main menu; any other value, including the
    /// initial null and the empty string set by SetHostPanel and SetChangeServer, sends it to the
    /// server chooser.
    /// </summary>
    string lastMenu;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // Loads the saved currency before Update starts copying PlayerConfigSettings.Currency into
        // the texts every frame; on a first run this is DefaultCurrency.
        SaveLoad.LoadCurrency();

        //Invoke this repeatidly
        InvokeRepeating("RefreshRooms", RefreshTime, RefreshRate);
        ApplyDefaults();
        ToHostBtn.onClick.AddListener(delegate { SetHostPanel(); });
        ToMenuBtn.onClick.AddListener(delegate { BackToMainMenu(); });
        ToChangeServerBtn.onClick.AddListener(SetChangeServer);
        ToRefreshBtn.onClick.AddListener(GetListItems);
        beginHostBtn.onClick.AddListener(CreateRoomContinue);
        GMRight.onClick.AddListener(ChangeGameModeRight);
        GMLeft.onClick.AddListener(ChangeGameModeLeft);
        PlayersRight.onClick.AddListener(ChangePlayersRight);
        PlayersLeft.onClick.AddListener(ChangePlayersLeft);
        TimeRight.onClick.AddListener(ChangeTimeRight);
        TimeLeft.onClick.AddListener(ChangeTimeLeft);
        MapRight.onClick.AddListener(ChangeMapRight);
        MapLeft.onClick.AddListener(ChangeMapLeft);
        CustomizeCharacterBtn.onClick.AddListener(ToCustomizeMenu);
        CustomizeCharacterBtn2.onClick.AddListener(ToCustomizeMenu);
        QuitBtn.onClick.AddListener(Quit);
        // Marks the in-room menu singleton as paused if one is still alive when the lobby opens.
        if (RoomMultiplayerMenu.instance) RoomMultiplayerMenu.instance.isPaused = true;
    }
    void Quit()
    {
        // Disconnects from Photon first; in the editor Application.Quit is ignored, so only the
        // disconnect takes effect there.
        PhotonNetwork.Disconnect();
        Application.Quit();
    }
    void Update()
    {
        // Refreshed every frame so currency spent or earned elsewhere appears without any
        // callback.
        SetCurrencyMainMenu(PlayerConfigSettings.Currency);
    }
    void RefreshRooms()
    {
        // Only rebuilds the list while connected; the refresh button calls GetListItems directly
        // and skips this check.
        if (PhotonNetwork.connected)
        {
            GetListItems();
        }
    }
    void ApplyDefaults()
    {
        // Random.Range with ints excludes the upper bound, so names run from Guest(0) to
        // Guest(9998).
        PlayerNameInput.text = "Guest(" + Random.Range(0, 9999) + ")";
        RoomNameInput.text = "Room(" + Random.Range(0, 9999) + ")";
        Players = PlayersDefault;
        this.map = MapDefault;
        this.time = TimeDefault;
        this.gameMode = GameModeDefault;
        // Sends the generated guest name to Photon at once, so the player has a name even if they
        // never edit the field.
        SetupName();
        FirstTimeUI();
    }
    void FirstTimeUI()
    {
        // Indexes each list with its default; an empty list or an out-of-range default throws
        // here.
        MaxPlayersText.text = MaxPlayers[Players].ToString();
        GameModeText.text = GameModes[gameMode];
        TimeText.text = Times[time].ToString();
        MapImage.texture = Maps[map].mapPreview;
        MapNameText.text = Maps[map].mapName;
    }
    public void CustomizeCharMenuClose()
    {
        if (this.lastMenu == "main")
        {
            BackToMainMenu();
        }
        else
        {
            this.SetChangeServer();
        }
    }
    public void SetHostPanel()
    {
        MenuParent.SetActive(false);
        HostPanel.SetActive(true);
        // Cleared so that closing the customize screen goes to the server chooser instead of the
        // main menu.
        lastMenu = string.Empty;
    }
    public void MenuOn(bool value)
    {
        MenuParent.SetActive(value);
        lastMenu = "main";
    }
    public void SetGamesPlayedText(string value)
    {
        GamesPlayedText.text = value;
    }
    public void SetLoseText(string value)
    {
        LoosesText.text = value;
    }
    public void SetWinsText(string value)
    {
        WinsText.text = value;
    }
    public void SetDeathsText(string value)
    {
        DeathsText.text = value;
    }
    public void SetPlayersText(string value)
    {
        PlayersText.text = value;
    }
    public void SetKillsText(string value)
    {
        KillsText.text = value;
    }
    public void SetRankImage(Texture texture)
    {
        RankImage.texture = texture;
    }
    public void SetLevelText(string value)
    {
        LevelText.text = value;
    }
    public void ChangePlayersLeft()
    {
        // Wraps on the way down: with 3 entries, pressing left at index 0 lands on 2, and pressing
        // right at 2 lands on 0.
        Players--;
        if (Players < 0)
        {
            Players = MaxPlayers.Count - 1;
        }
        MaxPlayersText.text = MaxPlayers[Players].ToString();
    }
    public void ChangePlayersRight()
    {
        Players++;
        if (Players >= MaxPlayers.Count)
        {
            Players = 0;
        }
        MaxPlayersText.text = MaxPlayers[Players].ToString();


    }
    public void ChangeGameModeLeft()
    {
        gameMode--;
        if (gameMode < 0)
        {
            gameMode = GameModes.Count - 1;
        }
        GameModeText.text = GameModes[gameMode];
    }
    public void ChangeGameModeRight()
    {
        gameMode++;
        if (gameMode >= GameModes.Count)
        {
            gameMode = 0;
        }
        GameModeText.text = GameModes[gameMode];
    }
    public void ChangeTimeLeft()
    {
        time--;
        if (time < 0)
        {
            time = Times.Count - 1;
        }
        TimeText.text = Times[time].ToString();
    }
    public void ChangeTimeRight()
    {
        time++;
        if (time >= Times.Count)
        {
            time = 0;
        }
        TimeText.text = Times[time].ToString();
    }
    public void ChangeMapLeft()
    {
        map--;
        if (map < 0)
        {
            map = Maps.Count - 1;
        }
        MapImage.texture = Maps[map].mapPreview;
        MapNameText.text = Maps[map].mapName;
    }
    public void ChangeMapRight()
    {
        map++;
        if (map >= Maps.Count)
        {
            map = 0;
        }
        MapImage.texture = Maps[map].mapPreview;
        MapNameText.text = Maps[map].mapName;
    }
    public void CreateRoomContinue()
    {
        // Sends the selected values rather than the indexes, along with the map name and the typed
        // player name.
        menu.CreateRoom(RoomNameInput.text, RoomPasswordInput.text, Times[time], MaxPlayers[Players], GameModes[gameMode], Maps[map].mapName, PlayerNameInput.text);
    }

    public void BackToMainMenu()
    {
        MenuParent.SetActive(true);
        HostPanel.SetActive(false);
        CustomizeMenu.SetActive(false);
        // Hides the character previews that the customize screen turns on.
        DisableChars();
        lastMenu = "main";
    }
    public void ToCustomizeMenu()
    {
        MenuParent.SetActive(false);
        HostPanel.SetActive(false);
        CustomizeMenu.SetActive(true);
        // lastMenu is left unchanged, so the screen returns to whichever panel last set it.
        ChangeServer.SetActive(false);
    }
    public void ToHostMenu()
    {
        MenuParent.SetActive(false);
        HostPanel.SetActive(true);
        lastMenu = "main";
    }
    public void UpdateRoomsAndPlayers(string players, string rooms)
    {
        // The same counts go to both the main panel and the host panel.
        PlayersText.text = "Players (" + players + ")";
        HostPlayersText.text = "Players (" + players + ")";
        RoomsText.text = "Rooms (" + rooms + ")";
        HostRoomsText.text = "Rooms (" + rooms + ")";
    }
    public void GetListItems()
    {
        foreach (Transform t in Content.transform)
        {
            // Destroy is deferred to the end of the frame, so removing children while iterating
            // the transform does not disturb the loop.
            Destroy(t.gameObject);
        }
        AllRooms = PhotonNetwork.GetRoomList();
        foreach (RoomInfo r in AllRooms)
        {
            GameObject item = Instantiate(contentItem, Content.transform);
            // Password, map name and game mode are read from the room's custom properties;
            // RoomListItem treats a null or empty password as an unprotected room.
            item.GetComponent<RoomListItem>().SetupRoom(r.Name, (string)r.CustomProperties["Password"], r, (string)r.CustomProperties["MapName"], (string)r.CustomProperties["GameMode"]);
            // Copies the current name field to Photon on every listed room, so a name edit is
            // applied on the next refresh.
            SetupName();
        }
    }
    void SetupName()
    {
        PhotonNetwork.playerName = PlayerNameInput.text;
    }
    public void SetLoading()
    {
        MenuParent.SetActive(false);
        HostPanel.SetActive(false);
        Loading.SetActive(true);
        ChangeServer.SetActive(false);
    }
    public void SetChangeServer()
    {
        lastMenu = string.Empty;
        ServerChose.chooseserverondisconect();
        MenuParent.SetActive(false);
        HostPanel.SetActive(false);
        Loading.SetActive(false);
        ChangeServer.SetActive(true);
        CustomizeMenu.SetActive(false);
        DisableChars();
    }
    public void SelectedServer()
    {
        StartCoroutine(ReShowMenu());
    }
    /// <summary>
    /// Waits one second after a server is chosen, then shows the chooser again if Photon is neither
    /// connected nor connecting, and the main menu otherwise.
    /// </summary>
    IEnumerator ReShowMenu()
    {
        yield return new WaitForSeconds(1f);
        if (PhotonNetwork.connected == false && PhotonNetwork.connectionState != ConnectionState.Connecting)
        {
            SetChangeServer();
        }
        else
        {
            MenuOn(true);
        }
    }
    void DisableChars()
    {
        foreach (GameObject character in CharactersDisplay)
        {
            character.SetActive(false);
        }
    }
    public void SetCurrencyMainMenu(int value)
    {
        // Prefixes a dollar sign, so 5000 is shown as "$5000" on all three screens.
        CurrentText.text = "$" + value;
        CharCustomizerText.text = "$" + value;
        WepCustomizerText.text = "$" + value;
    }
}
