/*
 * Drives the in-match pause menu, scoreboard and HUD for one client, reachable through a static
 * instance. Awake turns on the UI group for the room's GameMode property; Start wires the join,
 * quality, resume, disconnect and slider controls and restores saved audio and sensitivity. Each
 * frame Update shows the pause panel while RoomMenu.isPaused is set, counts the cards under each
 * team container and blocks joining the larger team. Player cards live in TeamPlayers and are
 * removed or moved on every client through Photon RPCs, while other scripts push health, ammo,
 * timer, score and currency values through the setters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InGameUI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is not valid before this component has awakened; if several copies
    /// exist, the last one to wake wins.
    /// </summary>
    public static InGameUI instance;

    /// <summary>
    /// The quality buttons step RoomMenu._SelectedQuality through RoomMenu._Qualities with
    /// wraparound and show the chosen name in QualityText.
    /// </summary>
    [Header("Quality")]
    public Button QualityRightBtn;
    public Button QualityLeftBtn;
    public Text QualityText;

    public Text hpText;
    public Text ammoText;

    /// <summary>
    /// team_1Number and team_2Number are overwritten every frame with RoomMenu's team names.
    /// </summary>
    public Text team_1Number;
    public Text score1team_1Number;
    public Text team_2Number;
    public Text score2team_2Number;
    public Text ScoreTeam1;
    public Text ScoreTeam2;

    /// <summary>
    /// In TDM and ZOMBIES the two team buttons join a team and DisableOrEnable locks the one for
    /// the bigger team; in DM the three character buttons join free-for-all with a fixed character
    /// id.
    /// </summary>
    [Header("Joining")]
    public Button JoinTeam1Btn;
    public Button JoinTeam2Btn;
    public Button FFAJoinAsSwatBtn;
    public Button FFAJoinAsMercBtn;
    public Button FFAJoinAsZombieBtn;

    [Header("Disconnect")]
    public Button DisconnectBtn;
    [Header("Resume")]
    public Button ResumeBtn;

 

    [Header("Sensitivity")]
    public Slider SensSlider;

    /// <summary>
    /// Start replaces AudioVolume with the saved value or 1 before applying it, so this starting
    /// value never reaches the listener.
    /// </summary>
    [Header("Configuration")]
    public float AudioVolume = 100;
    public float MouseSense = 100;

    /// <summary>
    /// Parent is the pause panel; Update keeps it active exactly while RoomMenu.isPaused is true.
    /// </summary>
    [Header("Parenting")]
    public GameObject Parent;

    /// <summary>
    /// RoomMenu owns the shared match state this class reads and writes: pause flag, sensitivity,
    /// team names and counts, quality list, and the join and leave calls.
    /// </summary>
    public RoomMultiplayerMenu RoomMenu;

    [Header("Loading")]
    public GameObject Loading;

    /// <summary>
    /// Cards are parented under these containers, and the child counts of Team1Content and
    /// Team2Content are taken as the team sizes.
    /// </summary>
    [Header("Teams")]

    public GameObject Team1Content;
    public GameObject Team2Content;
    public GameObject SpectatorContent;
    /// <summary>
    /// Team1CountText and Team2CountText hold the child counts as text and DisableOrEnable parses
    /// them back, so anything other than an integer string here would make int.Parse throw.
    /// </summary>
    [Header("Team Number Count")]
    public Text Team1CountText;
    public Text Team2CountText;
    public Text Team1Text;
    public Text Team2Text;

    [Header("TDM")]
    public Text Team1Score;
    public Text Team2Score;

    /// <summary>
    /// ContentItem is the card prefab cloned for every listed player; it needs a TeamsListItem
    /// component because the code fetches it with GetComponent and calls it straight away.
    /// </summary>
    [Header("Duel Teams")]
    public GameObject ContentItem;

    // This is the list of players in the teams
    public List<TeamsListItem> TeamPlayers = new List<TeamsListItem>();


    [Header("FFA")]
    public GameObject FFAContentParent;
    public Text FFALeadingPlayer;



    [Header("Network")]
    public PhotonView pv;
    [Header("All Modes")]
    public Text PlayerHealthUI;

    public Text RoundTimerTime;

    [Header("Audio")]
    public Slider AudioSlider;

    [Header("Weapon")]
    public Text AmmoDisplay;
    public RawImage WeaponImage;
    public Text WeaponName;
    public Texture DefaultImage;

    /// <summary>
    /// Only the group matching the room's GameMode is switched on, in Awake.
    /// </summary>
    [Header("Modes UI")]
    public List<GameObject> TDMUI = new List<GameObject>();
    public List<GameObject> DMUI = new List<GameObject>();
    public List<GameObject> ZOMBIEUI = new List<GameObject>();

    [Header("Game Ending")]
    public Text GameEndingText;

    [Header("Currency")]
    public Text CurrencyText;


    /// <summary>
    /// Holds the last button passed to HandleButtons; being static, it is shared by every InGameUI
    /// instance.
    /// </summary>
    public static Button Last;



    /// <summary>
    /// Runs before any Start in the scene, so instance is ready for other scripts' Start methods.
    /// </summary>
    private void Awake()
    {
        instance = this;
        // A missing or unknown GameMode matches no case and switches on no group; groups are never
        // switched off here, so any left active in the scene stay active.
        switch ((string)PhotonNetwork.room.CustomProperties["GameMode"])
        {
            case "TDM":
                foreach (var item in TDMUI)
                {
                    item.SetActive(true);
                }
                break;
            case "DM":
                foreach (var item in DMUI)
                {
                    item.SetActive(true);
                }
                break;
            case "ZOMBIES":
                foreach (var item in ZOMBIEUI)
                {
                    item.SetActive(true);
                }
                break;
        }
    }

    void Start()
    {


        QualityRightBtn.onClick.AddListener(QualityRight);
        QualityLeftBtn.onClick.AddListener(QualityLeft);

        // Buttons are wired from RoomMenu.gameMode, not from the room property Awake reads, so
        // both must agree for the wired buttons to match the visible group; an unknown mode wires
        // no join button.
        switch (RoomMenu.gameMode)
        {
            case "DM":
                // Character ids are Swat 1, Merc 0 and Zombie 2; team id 3 routes to
                // RoomMenu.Join, and the clicked button is made non-interactable.
                FFAJoinAsSwatBtn.onClick.AddListener(() => {
                    JoinTeam(3, 1);
                    HandleButtons(FFAJoinAsSwatBtn, false);
                });
                FFAJoinAsMercBtn.onClick.AddListener(() => {
                    JoinTeam(3,0);
                    HandleButtons(FFAJoinAsMercBtn, false);
                });
                FFAJoinAsZombieBtn.onClick.AddListener(() => {
                    JoinTeam(3,2);
                    HandleButtons(FFAJoinAsZombieBtn, false);
                });
                break;
            case "TDM":
                JoinTeam1Btn.onClick.AddListener(() => {
                    JoinTeam(1);
                });
                JoinTeam2Btn.onClick.AddListener(() => {
                    JoinTeam(2);
                });
                break;
            case "ZOMBIES":
                // ZOMBIES uses the same two team buttons as TDM.
                JoinTeam1Btn.onClick.AddListener(() => {
                    JoinTeam(1);
                });
                JoinTeam2Btn.onClick.AddListener(() => {
                    JoinTeam(2);
                });
                break;
        }

        // These four listeners are attached in every mode.
        ResumeBtn.onClick.AddListener(Resume);
        SensSlider.onValueChanged.AddListener(SensitivityChanged);
        AudioSlider.onValueChanged.AddListener(AudioChanged);
        DisconnectBtn.onClick.AddListener(Disconnect);


        // The first run stores defaults: full volume and sensitivity 1.5. Setting slider.value here
        // also raises onValueChanged when the value differs, and the change handlers are already
        // attached above, so a saved volume is also applied to the listener directly.
        if (PlayerPrefs.HasKey("audio"))
        {
            AudioVolume = PlayerPrefs.GetFloat("audio");
            AudioSlider.value = AudioVolume;
            AudioListener.volume = AudioSlider.value;
        }
        else
        {
            // With no saved value the volume becomes 1, and the listener is only updated if this
            // changes the slider and so fires AudioChanged.
            AudioVolume = 1;
            AudioSlider.value = AudioVolume;
            PlayerPrefs.SetFloat("audio", AudioVolume);
        }



        if (PlayerPrefs.HasKey("sens"))
        {
            // If the slider already holds the saved value, no change event fires, so sensfix is
            // not recomputed here and keeps RoomMenu's current value.
            RoomMenu.sens = PlayerPrefs.GetFloat("sens");
            SensSlider.value = RoomMenu.sens;

        }
        else
        {
            RoomMenu.sens = 1.5f;
            SensSlider.value = RoomMenu.sens;
            PlayerPrefs.SetFloat("sens", RoomMenu.sens);
        }
    }

    /// <summary>
    /// The argument is ignored and the slider is read directly, which holds the same new value;
    /// each change is written to PlayerPrefs at once, so dragging saves on every step.
    /// </summary>
    private void AudioChanged(float value)
    {
        AudioVolume = AudioSlider.value;
        AudioListener.volume = AudioVolume;
        PlayerPrefs.SetFloat("audio", AudioVolume);
    }

    /// <summary>
    /// Also runs when Start changes the slider value, so a saved sensitivity is pushed back into
    /// RoomMenu and PlayerPrefs.
    /// </summary>
    void SensitivityChanged(float value)
    {

        // sensfix is derived from the new value. Both sides are formatted to one decimal with the
        // same culture, so 1.5 matches "1.5" and gives "28". A value outside 0.1 to 5.1 leaves
        // sensfix unchanged.
        RoomMenu.sens = SensSlider.value;
        // Every comparison runs as a separate if, but the labels are distinct, so at most one
        // matches; formatting rounds first, so 1.46 becomes "1.5" and gives "28", while 0.04
        // becomes "0.0" and matches nothing.
        if (RoomMenu.sens.ToString("0.0") == 0.1f.ToString("0.0")){RoomMenu.sensfix = "02";}if(RoomMenu.sens.ToString("0.0") == 0.2f.ToString("0.0")){RoomMenu.sensfix = "04";}
        if (RoomMenu.sens.ToString("0.0") == 0.3f.ToString("0.0")){RoomMenu.sensfix = "06";}if(RoomMenu.sens.ToString("0.0") == 0.4f.ToString("0.0")){RoomMenu.sensfix = "08";}
        if (RoomMenu.sens.ToString("0.0") == 0.5f.ToString("0.0")){RoomMenu.sensfix = "10";}if(RoomMenu.sens.ToString("0.0") == 0.6f.ToString("0.0")){RoomMenu.sensfix = "12";}
        if (RoomMenu.sens.ToString("0.0") == 0.7f.ToString("0.0")){RoomMenu.sensfix = "14";}if(RoomMenu.sens.ToString("0.0") == 0.8f.ToString("0.0")){RoomMenu.sensfix = "16";}
        if (RoomMenu.sens.ToString("0.0") == 0.9f.ToString("0.0")){RoomMenu.sensfix = "18";}if(RoomMenu.sens.ToString("0.0") == 1f.ToString("0.0")){RoomMenu.sensfix = "20";}
        if (RoomMenu.sens.ToString("0.0") == 1.1f.ToString("0.0")){RoomMenu.sensfix = "22";}if(RoomMenu.sens.ToString("0.0") == 1.2f.ToString("0.0")){RoomMenu.sensfix = "24";}
        // From 0.1 each step of 0.1 adds 2 to the label, except 1.3 and 1.4, which add 1, so 3.0
        // gives "58", 5.0 gives "98" and 5.1 gives "100".
        if (RoomMenu.sens.ToString("0.0") == 1.3f.ToString("0.0")){RoomMenu.sensfix = "25";}if(RoomMenu.sens.ToString("0.0") == 1.4f.ToString("0.0")){RoomMenu.sensfix = "26";}
        if (RoomMenu.sens.ToString("0.0") == 1.5f.ToString("0.0")){RoomMenu.sensfix = "28";}if(RoomMenu.sens.ToString("0.0") == 1.6f.ToString("0.0")){RoomMenu.sensfix = "30";}
        if (RoomMenu.sens.ToString("0.0") == 1.7f.ToString("0.0")){RoomMenu.sensfix = "32";}if(RoomMenu.sens.ToString("0.0") == 1.8f.ToString("0.0")){RoomMenu.sensfix = "34";}
        if (RoomMenu.sens.ToString("0.0") == 1.9f.ToString("0.0")){RoomMenu.sensfix = "36";}if(RoomMenu.sens.ToString("0.0") == 2f.ToString("0.0")){RoomMenu.sensfix = "38";}
        if (RoomMenu.sens.ToString("0.0") == 2.1f.ToString("0.0")){RoomMenu.sensfix = "40";}if(RoomMenu.sens.ToString("0.0") == 2.2f.ToString("0.0")){RoomMenu.sensfix = "42";}
        if (RoomMenu.sens.ToString("0.0") == 2.3f.ToString("0.0")){RoomMenu.sensfix = "44";}if(RoomMenu.sens.ToString("0.0") == 2.4f.ToString("0.0")){RoomMenu.sensfix = "46";}
        if (RoomMenu.sens.ToString("0.0") == 2.5f.ToString("0.0")){RoomMenu.sensfix = "48";}if(RoomMenu.sens.ToString("0.0") == 2.6f.ToString("0.0")){RoomMenu.sensfix = "50";}
        if (RoomMenu.sens.ToString("0.0") == 2.7f.ToString("0.0")){RoomMenu.sensfix = "52";}if(RoomMenu.sens.ToString("0.0") == 2.8f.ToString("0.0")){RoomMenu.sensfix = "54";}
        if (RoomMenu.sens.ToString("0.0") == 2.9f.ToString("0.0")){RoomMenu.sensfix = "56";}if(RoomMenu.sens.ToString("0.0") == 3f.ToString("0.0")){RoomMenu.sensfix = "58";}
        if (RoomMenu.sens.ToString("0.0") == 3.1f.ToString("0.0")){RoomMenu.sensfix = "60";}if(RoomMenu.sens.ToString("0.0") == 3.2f.ToString("0.0")){RoomMenu.sensfix = "62";}
        if (RoomMenu.sens.ToString("0.0") == 3.3f.ToString("0.0")){RoomMenu.sensfix = "64";}if(RoomMenu.sens.ToString("0.0") == 3.4f.ToString("0.0")){RoomMenu.sensfix = "66";}
        if (RoomMenu.sens.ToString("0.0") == 3.5f.ToString("0.0")){RoomMenu.sensfix = "68";}if(RoomMenu.sens.ToString("0.0") == 3.6f.ToString("0.0")){RoomMenu.sensfix = "70";}
        if (RoomMenu.sens.ToString("0.0") == 3.7f.ToString("0.0")){RoomMenu.sensfix = "72";}if(RoomMenu.sens.ToString("0.0") == 3.8f.ToString("0.0")){RoomMenu.sensfix = "74";}
        if (RoomMenu.sens.ToString("0.0") == 3.9f.ToString("0.0")){RoomMenu.sensfix = "76";}if(RoomMenu.sens.ToString("0.0") == 4f.ToString("0.0")){RoomMenu.sensfix = "78";}
        if (RoomMenu.sens.ToString("0.0") == 4.1f.ToString("0.0")){RoomMenu.sensfix = "80";}if(RoomMenu.sens.ToString("0.0") == 4.2f.ToString("0.0")){RoomMenu.sensfix = "82";}
        if (RoomMenu.sens.ToString("0.0") == 4.3f.ToString("0.0")){RoomMenu.sensfix = "84";}if(RoomMenu.sens.ToString("0.0") == 4.4f.ToString("0.0")){RoomMenu.sensfix = "86";}
        if (RoomMenu.sens.ToString("0.0") == 4.5f.ToString("0.0")){RoomMenu.sensfix = "88";}if(RoomMenu.sens.ToString("0.0") == 4.6f.ToString("0.0")){RoomMenu.sensfix = "90";}
        if (RoomMenu.sens.ToString("0.0") == 4.7f.ToString("0.0")){RoomMenu.sensfix = "92";}if(RoomMenu.sens.ToString("0.0") == 4.8f.ToString("0.0")){RoomMenu.sensfix = "94";}
        if (RoomMenu.sens.ToString("0.0") == 4.9f.ToString("0.0")){RoomMenu.sensfix = "96";}if(RoomMenu.sens.ToString("0.0") == 5f.ToString("0.0")){RoomMenu.sensfix = "98";}
        if(RoomMenu.sens.ToString("0.0") == 5.1f.ToString("0.0")){RoomMenu.sensfix = "100";}

        // Saved on every call, even when no label matched.
        PlayerPrefs.SetFloat("sens", RoomMenu.sens);
    }


    /// <summary>
    /// UpdateTeamCounts must run before DisableOrEnable, which parses the texts it writes;
    /// Team1Text and Team2Text read teamnumb before this frame's DisableOrEnable updates it, so
    /// their bracketed counts trail by one frame.
    /// </summary>
    void Update()
    {
        // The panel follows the flag every frame, so Resume only has to clear isPaused.
        if(RoomMenu.isPaused)
        {
            Parent.SetActive(true);
        }
        else
        {
            Parent.SetActive(false);
        }
        team_1Number.text = RoomMenu.team_1.teamName;
        team_2Number.text = RoomMenu.team_2.teamName;
        Team1Text.text = RoomMenu.team_1.teamName + " [ " + RoomMenu.teamnumb1 +" ]";
        Team2Text.text = RoomMenu.team_2.teamName + " [ " + RoomMenu.teamnumb2 + " ]";

        UpdateTeamCounts();
        DisableOrEnable();
    }

    /// <summary>
    /// The parse succeeds because UpdateTeamCounts has just written integer strings. Example:
    /// counts 3 and 2 disable the team 1 button and leave team 2 enabled; on a tie both stay
    /// enabled. This runs in every mode, DM included.
    /// </summary>
    void DisableOrEnable()
    {
        RoomMenu.teamnumb1 = int.Parse(Team1CountText.text);
        RoomMenu.teamnumb2 = int.Parse(Team2CountText.text);

        if(RoomMenu.teamnumb1 > RoomMenu.teamnumb2)
        {
            JoinTeam1Btn.interactable = false;
        }
        else
        {
            JoinTeam1Btn.interactable = true;
        }
        if(RoomMenu.teamnumb2 > RoomMenu.teamnumb1)
        {
            JoinTeam2Btn.interactable = false;
        }
        else
        {
            JoinTeam2Btn.interactable = true;
        }
    }

    void UpdateTeamCounts()
    {
        // Every child of a container counts, not only cards, and Destroy takes effect at the end
        // of the frame, so a card removed by RPC is still counted until then.
        Team1CountText.text = Team1Content.transform.childCount.ToString();
        Team2CountText.text = Team2Content.transform.childCount.ToString();
    }

    /// <summary>
    /// Wraps past the end: with three qualities, index 2 goes to 0. An empty _Qualities resets the
    /// index to 0 and then throws on the lookup.
    /// </summary>
    void QualityRight()
    {
        RoomMenu._SelectedQuality++;
        if (RoomMenu._SelectedQuality >= RoomMenu._Qualities.Count)
        {
            RoomMenu._SelectedQuality = 0;
        }

        QualityText.text = RoomMenu._Qualities[RoomMenu._SelectedQuality].QualityName;
        RoomMenu.SetQuality();
    }

    /// <summary>
    /// Wraps below zero: with three qualities, index 0 goes to 2. The name is shown before
    /// RoomMenu.SetQuality applies the choice.
    /// </summary>
    void QualityLeft()
    {
        RoomMenu._SelectedQuality--;
        if(RoomMenu._SelectedQuality < 0)
        {
            RoomMenu._SelectedQuality = RoomMenu._Qualities.Count - 1;
        }
        QualityText.text = RoomMenu._Qualities[RoomMenu._SelectedQuality].QualityName;
        RoomMenu.SetQuality();
    }

    /// <summary>
    /// Ids 1 and 2 join a team through RoomMenu; id 3 joins with charID and records it in
    /// PlayerConfigSettings.FFA_Last_Selected_Character. Other ids do nothing, and the default
    /// charID of -1 is only passed on if id 3 is used without one.
    /// </summary>
    void JoinTeam(int id,int charID = -1)
    {
        switch (id)
        {
            case 1:
                RoomMenu.JoinTeam1();
                break;
            case 2:
                RoomMenu.JoinTeam2();
                break;
            case 3:
                RoomMenu.Join(charID);
                PlayerConfigSettings.FFA_Last_Selected_Character = charID;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Callers here always pass false, so each clicked character button stays disabled; nothing in
    /// this class re-enables earlier ones.
    /// </summary>
    public void HandleButtons(Button lastHit, bool value)
    {
        lastHit.interactable = value;
        Last = lastHit;
    }

    /// <summary>
    /// Only clears the flag; Update hides Parent on the next frame.
    /// </summary>
    void Resume()
    {
        RoomMenu.isPaused = false;
    }

    /// <summary>
    /// Order matters: the loading overlay shows first, the local player's card is removed on every
    /// client by RPC while still in the room, Garter.I.PostDataManually is called, and only then is
    /// the room left.
    /// </summary>
    void Disconnect()
    {
        Loading.SetActive(true);
        RemoveTarget(PhotonNetwork.player.NickName);
        Garter.I.PostDataManually();
        RoomMenu.LeaveRoom();

    }

    #region Teams System
    /// <summary>
    /// List.Find returns the first card whose playerName matches, or null when none does; with
    /// duplicate names, later cards are never returned.
    /// </summary>
    public TeamsListItem GetPlayer(string playerName)
    {
        return TeamPlayers.Find(x => x.playerName == playerName);
    }

    /// <summary>
    /// The found card becomes a bool through UnityEngine.Object's implicit conversion, so null, or
    /// a card still in the list whose object was destroyed, reads as absent.
    /// </summary>
    public bool DoesPlayerExist(string playerName)
    {
        return TeamPlayers.Find(x => x.playerName == playerName);
    }

    /// <summary>
    /// PhotonTargets.All runs RemovePlayer on every client in the room, this one included, but the
    /// call is not buffered, so players who join later never receive it.
    /// </summary>
    public void RemoveTarget(string playerName)
    {
        pv.RPC("RemovePlayer", PhotonTargets.All, playerName);
    }
    [PunRPC]
    void RemovePlayer(string playerName)
    {
        TeamsListItem currentPlayer = GetPlayer(playerName);
        if (currentPlayer != null)
        {

            Destroy(currentPlayer.transform.gameObject);
            TeamPlayers.Remove(currentPlayer);
            RoomMenu.allPlayers = new List<PhotonPlayer>();
        }

    }

    /// <summary>
    /// Builds or refreshes a card on this client only. A known name is updated in place and stays
    /// under its current container whatever TeamID says; a new name gets a card under Team1Content
    /// for 1, Team2Content for 2, SpectatorContent for 3 or FFAContentParent for 4, and any other
    /// id adds nothing.
    /// </summary>
    public void CreateNewItemInTeamsList(int TeamID,string name, int ping, int kills, int deaths)
    {
        if (DoesPlayerExist(name))
        {
            //GetPlayer will return the TeamsListItem
            //This function we change the values then
            GetPlayer(name).SetStartingValues(name, ping, kills, deaths);
        }
        else
        {
            switch (TeamID)
            {
                case 1:
                    //INITIALIZATION OF THE GAMEOBJECT AND COMPONENT
                    GameObject newPlayerCardTeam1 = Instantiate(ContentItem, Team1Content.transform);
                    TeamsListItem newPlayerComponentTeam1 = newPlayerCardTeam1.GetComponent<TeamsListItem>();
                    //SET STARTING VALUES FOR THE UI NAMES
                    newPlayerComponentTeam1.SetStartingValues(name, ping, kills, deaths);
                    //THIS WILL ADD THE NEW ITEM INTO THE LIST
                    TeamPlayers.Add(newPlayerComponentTeam1);
                    break;
                case 2:
                    //INITIALIZATION OF THE GAMEOBJECT AND COMPONENT
                    GameObject newPlayerCardTeam2 = Instantiate(ContentItem, Team2Content.transform);
                    TeamsListItem newPlayerComponentTeam2 = newPlayerCardTeam2.GetComponent<TeamsListItem>();
                    //SET STARTING VALUES FOR THE UI NAMES
                    newPlayerComponentTeam2.SetStartingValues(name, ping, kills, deaths);
                    //THIS WILL ADD THE NEW ITEM INTO THE LIST
                    TeamPlayers.Add(newPlayerComponentTeam2);
                    break;
                case 3:
                    //INITIALIZATION OF THE GAMEOBJECT AND COMPONENT
                    GameObject newPlayerCardTeam3 = Instantiate(ContentItem, SpectatorContent.transform);
                    TeamsListItem newPlayerComponentTeam3 = newPlayerCardTeam3.GetComponent<TeamsListItem>();
                    //SET STARTING VALUES FOR THE UI NAMES
                    newPlayerComponentTeam3.SetStartingValues(name, ping, kills, deaths);
                    //THIS WILL ADD THE NEW ITEM INTO THE LIST
                    TeamPlayers.Add(newPlayerComponentTeam3);
                    break;
                case 4:
                    //INITIALIZATION OF THE GAMEOBJECT AND COMPONENT
                    GameObject newPlayerCardFFA = Instantiate(ContentItem, FFAContentParent.transform);
                    TeamsListItem newPlayerComponentFFA = newPlayerCardFFA.GetComponent<TeamsListItem>();
                    //SET STARTING VALUES FOR THE UI NAMES
                    newPlayerComponentFFA.SetStartingValues(name, ping, kills, deaths);
                    //THIS WILL ADD THE NEW ITEM INTO THE LIST
                    TeamPlayers.Add(newPlayerComponentFFA);
                    break;
                default:
                    break;
            }
        }
    }
    
    //This will switch the player's position on the UI.
    public void Switch(int TeamID, string name, int ping, int kills, int deaths)
    {
        // AllBuffered runs RPCSwitch on every client now and keeps the call in the room buffer, so
        // players who join later replay it and see the same layout.
        pv.RPC("RPCSwitch", PhotonTargets.AllBuffered, TeamID, name, ping, kills, deaths);
    }

    [PunRPC]
    void RPCSwitch(int TeamID, string name, int ping, int kills, int deaths)
    {
        TeamsListItem currentPlayer = GetPlayer(name);
        switch (TeamID)
        {
            case 1:
                if(currentPlayer != null)
                {
                    Destroy(currentPlayer.transform.gameObject);
                    TeamPlayers.Remove(currentPlayer);
                }
                //INITIALIZATION OF THE GAMEOBJECT AND COMPONENT
                GameObject newPlayerCardTeam1 = Instantiate(ContentItem, Team1Content.transform);
                TeamsListItem newPlayerComponentTeam1 = newPlayerCardTeam1.GetComponent<TeamsListItem>();
                //SET STARTING VALUES FOR THE UI NAMES
                newPlayerComponentTeam1.SetStartingValues(name, ping, kills, deaths);
                //THIS WILL ADD THE NEW ITEM INTO THE LIST
                TeamPlayers.Add(newPlayerComponentTeam1);
                break;
            case 2:
                if (currentPlayer != null)
                {
                    Destroy(currentPlayer.transform.gameObject);
                    TeamPlayers.Remove(currentPlayer);
                }
                //INITIALIZATION OF THE GAMEOBJECT AND COMPONENT
                GameObject newPlayerCardTeam2 = Instantiate(ContentItem, Team2Content.transform);
                TeamsListItem newPlayerComponentTeam2 = newPlayerCardTeam2.GetComponent<TeamsListItem>();
                //SET STARTING VALUES FOR THE UI NAMES
                newPlayerComponentTeam2.SetStartingValues(name, ping, kills, deaths);
                //THIS WILL ADD THE NEW ITEM INTO THE LIST
                TeamPlayers.Add(newPlayerComponentTeam2);
                break;
            case 3:
                if (currentPlayer != null)
                {
                    Destroy(currentPlayer.transform.gameObject);
                    TeamPlayers.Remove(currentPlayer);
                }
                //INITIALIZATION OF THE GAMEOBJECT AND COMPONENT
                GameObject newPlayerCardTeam3 = Instantiate(ContentItem, SpectatorContent.transform);
                TeamsListItem newPlayerComponentTeam3 = newPlayerCardTeam3.GetComponent<TeamsListItem>();
                //SET STARTING VALUES FOR THE UI NAMES
                newPlayerComponentTeam3.SetStartingValues(name, ping, kills, deaths);
                //THIS WILL ADD THE NEW ITEM INTO THE LIST
                TeamPlayers.Add(newPlayerComponentTeam3);
                break;
            case 4:
                if (currentPlayer != null)
                {
                    Destroy(currentPlayer.transform.gameObject);
                    TeamPlayers.Remove(currentPlayer);
                }
                GameObject newPlayerCardFFA = Instantiate(ContentItem, FFAContentParent.transform);
                TeamsListItem newPlayerComponentFFA = newPlayerCardFFA.GetComponent<TeamsListItem>();
                //SET STARTING VALUES FOR THE UI NAMES
                newPlayerComponentFFA.SetStartingValues(name, ping, kills, deaths);
                //THIS WILL ADD THE NEW ITEM INTO THE LIST
                TeamPlayers.Add(newPlayerComponentFFA);
                break;
            default:
                break;
        }
    }
    #endregion


    public void SetLeadingPlayer(string playerName)
    {
        FFALeadingPlayer.text = "Leading Player (" + playerName + ")";
    }

    /// <summary>
    /// Each label is the team name, a space and the score, so a team named Alpha with 12 shows
    /// "Alpha 12".
    /// </summary>
    public void SetTeamScore(int team1Score, int team2Score)
    {
        Team1Score.text =RoomMenu.team_1.teamName + " " + team1Score;
        Team2Score.text = RoomMenu.team_2.teamName + " " + team2Score;
    }

    /// <summary>
    /// Uses default float formatting, so 75.5 shows as "75.5" and 100 as "100".
    /// </summary>
    public void SetPlayerHP(float value)
    {
        PlayerHealthUI.text = value.ToString();
    }

    /// <summary>
    /// Example: 125.7 gives minutes 2 and seconds 5.7, shown as "2:06" because the format rounds.
    /// Seconds above 59, such as 59.6, are capped so rounding cannot show "0:60"; any value below
    /// zero floors minutes to a negative number and shows "0:00".
    /// </summary>
    public void SetRoundTime(float value)
    {
        float minutes = Mathf.Floor(value / 60);
        float seconds = value % 60;

        if(seconds > 59)
        {
            seconds = 59;
        }

        if(minutes < 0f)
        {
            minutes = 0;
            seconds = 0;
        }

        RoundTimerTime.text = string.Format("{0:0}:{1:00}", minutes, seconds);
    }

    /// <summary>
    /// Shows the string as given, so the caller decides the ammo format.
    /// </summary>
    public void SetPlayerAmmo(string data)
    {
        ammoText.text = data;
    }

    public void SetPlayerWeaponTexture(Texture texture)
    {
        WeaponImage.texture = texture;
    }

    public void SetPlayerWeaponName(string name)
    {
        WeaponName.text = name;
    }


    /// <summary>
    /// Activates the text's parent object so the ending panel appears, then fills in the message;
    /// the text object itself is not activated here.
    /// </summary>
    public void SetGameEnded(string data)
    {
        GameEndingText.transform.parent.gameObject.SetActive(true);
        GameEndingText.text = data;
    }


    /// <summary>
    /// Reads PlayerConfigSettings.Currency at call time; Update does not call this, so it must be
    /// invoked after the balance changes.
    /// </summary>
    public void UpdateCurrencyText()
    {
        CurrencyText.text = "$" + PlayerConfigSettings.Currency;
    }
}
