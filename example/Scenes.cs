// The scenes as the editor's scene files would hold them, built in code: "MainMenu" (and "Main", the
// same menu), one scene per map, and the prefab assets (room list item, roster card, chat line, one
// player per character under Resources). Objects are named after the inspector field they fill; in a
// list, the list name and index come first (Weapons[1]._Scope[0].DisplayModel). The shop's widgets
// are shared per kind (Weapon.BuyButton, Scope.SelectButton ...), as WeaponCustomizerMenu.Start wires
// only the entries current at Start. A button carries a Text with its own name, so show lists it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FlexyAssetEditor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Map m is registered as scene index m + 1, after "MainMenu" at index 0.
    /// </summary>
    public static readonly string[] Maps = { "Warehouse", "Harbor" };
    /// <summary>
    /// Each name also becomes a Resources entry holding a player built by Player.
    /// </summary>
    public static readonly string[] Characters = { "Mercenary", "SWAT", "Zombie", "P1mPP" };
    // Weapons 0 and 1 are the free defaults (PlayerConfigSettings.DefaultWeapon1/2); 2 costs GunPrice.
    public static readonly string[] Guns = { "M4", "AK47", "Sniper" };
    /// <summary>
    /// Only weapon 2 carries this price; weapons 0 and 1 are entered at 0.
    /// </summary>
    public const int GunPrice = 1500;
    // Per attachment kind: the Weapon list, the shared widgets' prefix, part 0 (free) and 1, part 1's price.
    public static readonly string[] Lists = { "_Supressors", "_Scope", "_Sights", "_Camos" };
    /// <summary>
    /// Parallel to Lists: Kinds[k] prefixes the shared widgets of list Lists[k], Parts[k] names its
    /// two parts, and Prices[k] is what part 1 costs, because a part's price is j * Prices[k].
    /// </summary>
    public static readonly string[] Kinds = { "Supressor", "Scope", "Sight", "Camo" };
    static readonly string[][] Parts = { new[] { "NoSupressor", "Silencer" }, new[] { "NoScope", "ACOG" }, new[] { "IronSight", "RedDot" }, new[] { "NoCamo", "Desert" } };
    public static readonly int[] Prices = { 500, 700, 300, 1000 };
    // Weapons[1]._Scope[1] needs this rank.
    public const int ScopeRank = 3;

    // Assets shared by every scene.
    public static ItemDatabase Db;
    public static GunSelection GunDb;
    public static Ranks RankDb;
    public static GameObject RoomItem, Card, ChatLine;

    /// <summary>
    /// Maps each object name to the object made under it in the scene or prefab now being built.
    /// Every builder clears it first, so Set reuses only objects of the current build, and a
    /// repeated name keeps the latest object.
    /// </summary>
    static Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

    // Item id of weapon w (k < 0) or of its part j of kind k; ids start at 1.
    public static int Id(int w, int k = -1, int j = 0) { return w * 9 + (k < 0 ? 1 : 2 + k * 2 + j); }

    /// <summary>
    /// portal chooses the ServerChoseQuanerio picker over ServerChose in both menu scenes.
    /// </summary>
    public static void Register(bool portal = false)
    {
        Db = ScriptableObject.CreateInstance<ItemDatabase>();
        GunDb = ScriptableObject.CreateInstance<GunSelection>();
        RankDb = ScriptableObject.CreateInstance<Ranks>();
        // Ranks 0 to 3 need 0, 10, 20 and 30 kills, and each has its own texture.
        for (int r = 0; r < 4; r++) RankDb.RankDatabase.Add(new Levels { Level_Level = r, Level_Kills_Required = r * 10, RankTexture = Tex("Rank" + r) });
        for (int w = 0; w < Guns.Length; w++)
        {
            Db.items.Add(new Item(Id(w), Guns[w], w < 2 ? 0 : GunPrice, w < 2, 0, ItemTypes.Weapon, false, null));
            // Part j of kind k costs j * Prices[k]. Only weapon 1's ACOG asks for ScopeRank. Camos
            // (k 3) are typed Camo and carry a texture.
            for (int k = 0; k < 4; k++)
                for (int j = 0; j < 2; j++)
                    Db.items.Add(new Item(Id(w, k, j), Parts[k][j], j * Prices[k], j == 0, w == 1 && k == 1 && j == 1 ? ScopeRank : 0,
                        k == 3 ? ItemTypes.Camo : ItemTypes.Attachment, k == 3, k == 3 ? Tex(Parts[k][j]) : null));
        }
        // Each field name in the string becomes a child object of the prefab root, named after the
        // field and carrying that field's component.
        RoomItem = Host.Asset(() => Prefab<RoomListItem>("contentItem", "RoomName RoomPassword Players Map GameMode JoinBtn"));
        Card = Host.Asset(() => Prefab<TeamsListItem>("ContentItem", "Username Ping Kills Deaths"));
        // A chat line is 30 units tall in a 400-wide rect.
        ChatLine = Host.Asset(() =>
        {
            var g = new GameObject("chatMessagePrefab");
            g.AddComponent<RectTransform>().rect = new Rect(0, 0, 400, 30);
            g.AddComponent<Text>();
            return g;
        });
        // Each foreach pass captures its own n, so every resource builds its own character.
        foreach (string n in Characters) Host.AddResource(n, Host.Asset(() => Player(n)));
        // "MainMenu" is index 0, the maps are 1 and 2, and "Main" is Maps.Length + 1 = 3; both
        // menu scenes are built by the same Menu.
        Host.RegisterScene("MainMenu", 0, () => Menu(portal));
        for (int m = 0; m < Maps.Length; m++) Host.RegisterScene(Maps[m], m + 1, Map);
        Host.RegisterScene("Main", Maps.Length + 1, () => Menu(portal));
    }

    // The n-th active scene object of that name (with a T when asked), or null.
    public static GameObject Find(string name, int n = 0) { return Find<Transform>(name, n)?.gameObject; }
    public static T Find<T>(string name, int n = 0) where T : Component
    {
        // n counts only matches that carry a T, in the order of Host.SceneObjects.
        return Host.SceneObjects.Where(g => g != null && g.activeInHierarchy && g.name == name)
            .Select(g => g.GetComponent<T>()).Where(c => c != null).Skip(n).FirstOrDefault();
    }

    static Texture2D Tex(string n) { return new Texture2D(2, 2) { name = n }; }

    static GameObject Go(string n, GameObject p = null, bool on = true)
    {
        var g = new GameObject(n);
        // A later object with the same name replaces the entry.
        made[n] = g;
        // Passing false keeps the local position, so coordinates set afterwards stay relative to
        // the parent.
        if (p != null) g.transform.SetParent(p.transform, false);
        if (!on) g.SetActive(false);
        return g;
    }

    static Text Tx(string n, GameObject p, string s, bool on = true)
    {
        var t = Go(n, p, on).AddComponent<Text>();
        t.text = s;
        return t;
    }

    static Button Bt(string n, GameObject p, UnityAction call)
    {
        var b = Go(n, p).AddComponent<Button>();
        // The button's Text carries its own name, so show lists it.
        b.gameObject.AddComponent<Text>().text = n;
        b.onClick.AddListener(call);
        return b;
    }

    // A persistent listener: the public method m of o.
    static UnityAction Call(object o, string m) { return (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), o, m); }

    // Fills the fields of o named in fs with objects of that name (prefix first): one made already,
    // else a new one under p carrying the field's component.
    static void Set(object o, string fs, GameObject p, string prefix = "")
    {
        // Field names are split on single spaces, and each must be a public instance field of o's
        // type.
        foreach (string f in fs.Split(' '))
        {
            var fi = o.GetType().GetField(f);
            Type t = fi.FieldType;
            GameObject g;
            // The lookup is what shares widgets. In Shop, weapon 0 creates "Weapon.BuyButton", and
            // every later weapon's BuyButton gets that same object.
            if (!made.TryGetValue(prefix + f, out g))
            {
                g = Go(prefix + f, p);
                // A GameObject field receives the bare object. Any other field type gets that
                // component added, and a Button also gets a Text with its name.
                if (t != typeof(GameObject)) g.AddComponent(t);
                if (t == typeof(Button)) g.AddComponent<Text>().text = prefix + f;
            }
            fi.SetValue(o, t == typeof(GameObject) ? g : (object)g.GetComponent(t));
        }
    }

    static GameObject Prefab<T>(string n, string fields) where T : Component
    {
        // Clearing made keeps a prefab from picking up objects of a scene built earlier.
        made.Clear();
        var g = Go(n);
        Set(g.AddComponent<T>(), fields, g);
        return g;
    }

    static ItemInfo Info(string n, GameObject p, int id)
    {
        // The ItemInfo ties a shop entry to item id in the shared Db.
        var i = Go(n, p).AddComponent<ItemInfo>();
        i.itemDatabase = Db;
        i.MyElementID = id;
        return i;
    }

    static void Menu(bool portal)
    {
        // The menu is built once for "MainMenu" and again for "Main".
        made.Clear();
        var ui = Go("Canvas");
        var sd = Go("serverdialog", ui);
        var cs = Go("ChangeServer", sd);
        // The lobby starts hidden, so the server dialog shows first.
        var lob = Go("lob", ui, false);
        // dynamic lets the same field assignments below fill whichever picker type was chosen.
        dynamic sc = portal ? Go("ServerChoseQuanerio").AddComponent<ServerChoseQuanerio>() : (MonoBehaviour)Go("ServerChose").AddComponent<ServerChose>();
        sc.lob = lob;
        sc.serverdialog = sd;
        sc.MyObject = Tx("MyObject", cs, "Choose a region").gameObject;
        sc.CheckNetwork = Tx("CheckNetwork", sd, "No internet connection", false).gameObject;
        // Each region button calls the picker's public method of the same name, such as "eu".
        foreach (string r in "us eu au asia jp".Split(' ')) Bt(r, cs, Call((object)sc, r));

        var mui = Go("MenuUIHandler").AddComponent<MenuUIHandler>();
        mui.menu = Go("menu").AddComponent<ConnectMenu>();
        var mp = mui.MenuParent = Go("MenuParent", lob);
        Set(mui, "PlayerNameInput SearchRoomNameInput PasswordInput Content RoomsText PlayersText LevelText KillsText DeathsText WinsText LoosesText GamesPlayedText RankImage CurrentText ToHostBtn CreateRoomBtn ToRefreshBtn ToChangeServerBtn CustomizeCharacterBtn ToQuitBtn", mp);
        mui.contentItem = RoomItem;
        // Before anything loads, the menu shows the rank 0 texture and "0" for every stat.
        mui.RankImage.texture = RankDb.RankDatabase[0].RankTexture;
        foreach (Text t in new[] { mui.LevelText, mui.KillsText, mui.DeathsText, mui.WinsText, mui.LoosesText, mui.GamesPlayedText }) t.text = "0";
        mui.CreateRoomBtn.onClick.AddListener(mui.ToHostMenu);
        // The quit panel stays hidden until ToQuitBtn is clicked.
        var quit = Go("QuitPanel", mp, false);
        Set(mui, "QuitBtn", quit);
        mui.ToQuitBtn.onClick.AddListener(() => quit.SetActive(true));
        var mb = Go("MenuButtons");
        mb.AddComponent<MeshRenderer>();
        var links = mb.AddComponent<MenuButtons>();
        foreach (string h in "OnMouseUpLoadMainMenu OnFacebook OnYoutube OnAndroid OnDIACORD MainFirst".Split(' ')) Bt(h, mp, Call(links, h));
        var mb2 = Go("MenuButtonsSecondary");
        mb2.AddComponent<MeshRenderer>();
        var exit = mb2.AddComponent<MenuButtonsSecondary>();
        exit.isQuit = true;
        Bt("ExitGame", mp, exit.OnMouseUpLoadMainMenu);

        // The host panel is a hidden sibling of MenuParent under the lobby.
        var hp = mui.HostPanel = Go("HostPanel", lob, false);
        Set(mui, "GameModeText GMLeft GMRight MaxPlayersText PlayersLeft PlayersRight TimeText TimeLeft TimeRight MapNameText MapImage MapLeft MapRight RoomNameInput RoomPasswordInput HostRoomsText HostPlayersText WeaponText beginHostBtn ToMenuBtn ChangeServerBtn", hp);
        mui.ChangeServerBtn.onClick.AddListener(mui.SetChangeServer);
        mui.Loading = Tx("Loading", lob, "Loading...", false).gameObject;
        mui.ChangeServer = cs;
        // The choices the host panel steps through: player limits, mode names, round times in
        // minutes, the maps with their previews and the weapons.
        mui.MaxPlayers = new List<int> { 4, 8, 12 };
        mui.GameModes = new List<string> { "TDM", "DM", "ZOMBIES" };
        mui.Times = new List<int> { 5, 10, 15 };
        mui.Maps = Maps.Select(m => new AllMaps { mapName = m, mapPreview = Tex(m) }).ToList();
        mui.Weapons = Guns.Select(g => new WepsAllowing { WepName = g, WepTag = g }).ToList();

        var cm = mui.CustomizeMenu = Go("CustomizeMenu", ui, false);
        // This second customize button sits in the server picker panel, not in the lobby.
        Set(mui, "CustomizeCharacterBtn2", cs);
        Set(mui, "CharCustomizerText WepCustomizerText", cm);
        Bt("CloseCustomizeBtn", cm, mui.CustomizeCharMenuClose);
        // The character display can rotate, and it holds one costume per entry in Characters.
        var ced = Go("CharEnablerDisplayer", cm).AddComponent<CharEnablerDisplayer>();
        ced.gameObject.AddComponent<RotateObject>().CanRotate = true;
        for (int c = 0; c < Characters.Length; c++)
        {
            string p = "Characters[" + c + "].";
            // At the start only character 0's model is active, and in each part list only part 0.
            // Objects are named like "Characters[2].Heads[1]".
            var cc = new CharacterCostume { Model = Go(p + "Model", ced.gameObject, c == 0) };
            foreach (string l in new[] { "Heads", "MiddleBodies", "Bodies" })
                for (int j = 0; j < 2; j++)
                    ((List<GameObject>)typeof(CharacterCostume).GetField(l).GetValue(cc)).Add(Go(p + l + "[" + j + "]", cc.Model, j == 0));
            // The display costume list and mui.CharactersDisplay get the same models in the same
            // order.
            ced.Characters.Add(cc);
            mui.CharactersDisplay.Add(cc.Model);
        }
        Shop(cm);

        Go("checkwebforpirate").AddComponent<checkwebforpirate>();
        var reset = Go("CamoReset").AddComponent<CamoReset>();
        // CamoReset gets one camo asset and one Settings per camo part, with textures named as in
        // Parts[3].
        for (int j = 0; j < 2; j++)
        {
            var camo = ScriptableObject.CreateInstance<ItemManagerCamo>();
            camo.CamoTexture = Tex(Parts[3][j]);
            reset.AllCamos.Add(camo);
            var s = ScriptableObject.CreateInstance<Settings>();
            s.SelectedDatabase = camo;
            reset.AllCamoSettings.Add(s);
        }
    }

    static void Shop(GameObject cm)
    {
        var wc = Go("WeaponCustomizerMenu", cm);
        var m = wc.AddComponent<WeaponCustomizerMenu>();
        Set(m, "WeaponNameText WeaponImage SupressorImage ScopeImage SightImage CamoImage ChangeWeaponLefTBtn ChangeWeaponRightBtn ChangeSupressorLeftBtn ChangeSupressorRightBtn ChangeScopeLeftBtn ChangeScopeRightBtn ChangeSightLeftBtn ChangeSightRightBtn ChangeCammoLeft ChangeCammoRight", wc);
        // Each of Weapon and the four kinds gets one hidden rank panel holding its text, plus one
        // hidden "Locked" label. Their names are those that Set looks up later with the "Weapon."
        // or kind prefix, so every entry reuses them.
        foreach (string k in Kinds.Prepend("Weapon"))
        {
            Tx(k + ".RankRequiredText", Go(k + ".RankRequired", wc, false), "");
            Tx(k + (k == "Weapon" ? ".LockDisplayItemLocked" : ".ItemLocked"), wc, "Locked", false);
        }
        for (int i = 0; i < Guns.Length; i++)
        {
            string p = "Weapons[" + i + "].";
            var w = new Weapon
            {
                WeaponName = Guns[i], isDefaultItem = i < 2, _WeaponGameID = i, _WeaponDB = GunDb,
                WeaponImage = new WeaponModification { AttachmentTexture = Tex(Guns[i]) }, info = Info(p + "info", wc, Id(i))
            };
            // With the "Weapons[i]." prefix these are new objects for each weapon, unlike the
            // shared widgets below.
            Set(w, "DisplayWeapon My3DObjectUI", wc, p);
            (w.DisplayMesh = Go(p + "DisplayMesh", w.DisplayWeapon)).AddComponent<MeshRenderer>();
            // Weapon 0 creates these widgets and every later weapon reuses them through made.
            Set(w, "BuyButton Price RankRequired RankRequiredText LockDisplayItemLocked EquiptBtn UnEquipBtn", wc, "Weapon.");
            for (int k = 0; k < 4; k++)
                for (int j = 0; j < 2; j++)
                {
                    // For example, "Weapons[1]._Scope[1]." names weapon 1's ACOG.
                    string q = p + Lists[k] + "[" + j + "].";
                    // Camos get a plain Camos entry with no display model. The other kinds get a
                    // WeaponModification whose model hangs under the weapon's DisplayWeapon, and
                    // dynamic lets one set of assignments fill both.
                    dynamic e = k == 3 ? new Camos() : (object)new WeaponModification { AttachmentTexture = Tex(Parts[k][j]), DisplayModel = Go(q + "DisplayModel", w.DisplayWeapon) };
                    e.info = Info(q + "info", wc, Id(i, k, j));
                    e.isDefaultItem = j == 0;
                    // The "Scope." style prefix is the same for every weapon and both parts, so
                    // all of them share one set of widgets per kind.
                    Set((object)e, "BuyButton SelectButton Price RankRequired RankRequiredText ItemLocked", wc, Kinds[k] + ".");
                    ((IList)typeof(Weapon).GetField(Lists[k]).GetValue(w)).Add((object)e);
                }
            m.Weapons.Add(w);
        }
    }

    static void Map()
    {
        // Both maps build this same scene.
        made.Clear();
        var rm = Go("RoomMenu").AddComponent<RoomMultiplayerMenu>();
        rm.team_1.teamName = "Red";
        rm.team_2.teamName = "Blue";
        rm.team_1_Color = Color.red;
        rm.team_2_Color = Color.blue;
        // There is one Quality entry for each name in QualitySettings.names, and QualityText
        // starts at the first.
        rm._Qualities = QualitySettings.names.Select(q => new RoomMultiplayerMenu.Quality { QualityName = q }).ToList();
        rm.spawnPoint = Go("spawnPoint").transform;
        // Players spawn at (0, 1, 0).
        rm.spawnPoint.position = new Vector3(0, 1, 0);

        var ui = Go("Canvas");
        var gui = Go("InGameUI", ui).AddComponent<InGameUI>();
        gui.pv = gui.gameObject.AddComponent<PhotonView>();
        gui.RoomMenu = rm;
        gui.ContentItem = Card;
        gui.DefaultImage = Tex("NoWeapon");
        var hud = Go("HUD", gui.gameObject);
        Set(gui, "PlayerHealthUI hpText ammoText AmmoDisplay WeaponName WeaponImage RoundTimerTime CurrencyText team_1Number score1team_1Number team_2Number score2team_2Number ScoreTeam1 ScoreTeam2", hud);
        var par = gui.Parent = Go("Parent", gui.gameObject);
        Set(gui, "ResumeBtn QualityLeftBtn QualityText QualityRightBtn SensSlider AudioSlider DisconnectBtn SpectatorContent", par);
        gui.QualityText.text = rm._Qualities[0].QualityName;
        // The pause menu's sensitivity slider runs from 0.1 to 5.1.
        gui.SensSlider.minValue = 0.1f;
        gui.SensSlider.maxValue = 5.1f;
        // Mode groups, shown by InGameUI.Awake: the team panel and scores (TDM, ZOMBIES), free-for-all (DM).
        var teams = Go("TDMUI[0]", par, false);
        Set(gui, "Team1Text Team1CountText JoinTeam1Btn Team1Content Team2Text Team2CountText JoinTeam2Btn Team2Content", teams);
        var scores = Go("TDMUI[1]", hud, false);
        Set(gui, "Team1Score Team2Score", scores);
        var ffa = Go("DMUI[0]", par, false);
        Set(gui, "FFAJoinAsSwatBtn FFAJoinAsMercBtn FFAJoinAsZombieBtn FFAContentParent", ffa);
        var lead = Go("DMUI[1]", hud, false);
        Set(gui, "FFALeadingPlayer", lead);
        // TDM and ZOMBIES share the same two group objects.
        gui.TDMUI = new List<GameObject> { teams, scores };
        gui.ZOMBIEUI = new List<GameObject> { teams, scores };
        gui.DMUI = new List<GameObject> { ffa, lead };
        // The game-ending text starts inside a hidden parent.
        gui.GameEndingText = Tx("GameEndingText", Go("GameEnding", gui.gameObject, false), "");
        gui.Loading = Tx("Loading", gui.gameObject, "Loading...", false).gameObject;

        var chat = Go("MultiplayerChat", ui).AddComponent<MultiplayerChat>();
        chat.gameObject.AddComponent<PhotonView>();
        // The chat content is a 400 × 300 rect, room for ten 30-high lines.
        var sr = chat.chatScrollRect = Go("chatScrollRect", chat.gameObject).AddComponent<ScrollRect>();
        (sr.content = Go("ChatContent", sr.gameObject).AddComponent<RectTransform>()).rect = new Rect(0, 0, 400, 300);
        chat.chatInputField = Go("chatInputField", chat.gameObject, false).AddComponent<InputField>();
        chat.chatMessagePrefab = ChatLine;

        Go("EnableHelper").tag = "EnableHelper";
        Go("FramesPerSecond").AddComponent<FramesPerSecond>().guiStyle = ScriptableObject.CreateInstance<GUISkin>();
        var sp = Go("SpawnProtection");
        // The spawn protection stands 2 units behind the spawn and belongs to team 1, "Red".
        sp.transform.position = new Vector3(0, 0, -2);
        sp.AddComponent<MeshRenderer>();
        sp.AddComponent<SpawnProtection>().Team = rm.team_1.teamName;
        // Ladder ahead of the spawn: a thin trigger, then the solid box within a radius of the latch point.
        var lad = Go("Ladder").AddComponent<Ladder>();
        // The trigger is 2 wide, 4 high and 0.3 deep, centred at z 1.15, so it spans z 1.0 to 1.3
        // and y 0 to 4.
        lad.transform.position = new Vector3(0, 2, 1.15f);
        var trigger = lad.gameObject.AddComponent<BoxCollider>();
        trigger.isTrigger = true;
        trigger.size = new Vector3(2, 4, 0.3f);
        (lad.ladderBottom = Go("ladderBottom", lad.gameObject)).transform.position = new Vector3(0, 0, 1.3f);
        (lad.ladderTop = Go("ladderTop", lad.gameObject)).transform.position = new Vector3(0, 4, 1.3f);
        // The solid box is centred at z 1.8 and 1 deep, so it spans z 1.3 to 2.3. Its front face
        // lines up with ladderBottom (0, 0, 1.3) and ladderTop (0, 4, 1.3).
        var solid = Go("LadderSolid", lad.gameObject).AddComponent<BoxCollider>();
        solid.transform.position = new Vector3(0, 2, 1.8f);
        solid.size = new Vector3(2, 4, 1);
    }

    // A player: root tagged Player, camera tagged MainCamera under it, the weapon under the camera.
    static GameObject Player(string n)
    {
        // A player is built as its own asset, so made starts empty.
        made.Clear();
        var g = Go(n);
        // Show reports this root object's position because of its Player tag.
        g.tag = "Player";
        g.AddComponent<CharacterController>();
        var eh = g.AddComponent<EnableHelper>();
        eh.fpsController = g.AddComponent<FPScontroller>();
        g.AddComponent<LadderPlayer>();
        eh.mouseLook1 = g.AddComponent<FPSMouseLook>();
        var hb = g.AddComponent<HitBox>();
        hb.playerDamage = g.AddComponent<PlayerDamage>();
        hb.maxDamage = 10;
        var pnc = g.AddComponent<PlayerNetworkController>();
        g.AddComponent<PhotonView>();
        var rc = g.AddComponent<RankChecker>();
        rc._RankDB = RankDb;
        rc.rankIconDisplay = Go("rankIconDisplay", g).AddComponent<RawImage>();
        var cam = Go("MainCamera", g);
        cam.tag = "MainCamera";
        cam.transform.localPosition = new Vector3(0, 0.7f, 0);
        // The camera sits 0.7 above the root. The root's FPSMouseLook turns yaw and the camera's
        // vertical one turns pitch.
        cam.AddComponent<Camera>();
        (eh.mouseLook2 = cam.AddComponent<FPSMouseLook>()).vertical = true;
        var wo = Go("Weapon", cam);
        // EnableHelper and PlayerNetworkController get the same WeaponManager.
        eh.weaponManager = pnc.weaponManager = wo.AddComponent<WeaponManager>();
        eh.weaponManager.SelectedWeapon = wo.AddComponent<WeaponScript>();
        wo.AddComponent<WeaponSync_Catcher>();
        var wc = wo.AddComponent<WeaponCostume>();
        wo.AddComponent<PhotonView>();
        Go("MuzzleFlash", wo).AddComponent<MuzzleFX>();
        // There is one WEAPONS entry per gun, each with a local model (SkinnedMeshRenderer) and a
        // remote model (MeshRenderer).
        for (int i = 0; i < Guns.Length; i++)
        {
            string p = "MyWeapons[" + i + "].";
            var w = new WEAPONS { WeaponName = Guns[i], _DB = Db, Weapon = Go(p + "Weapon", wo), RemoteWeapon = Go(p + "RemoteWeapon", wo) };
            w.Weapon.AddComponent<SkinnedMeshRenderer>();
            w.RemoteWeapon.AddComponent<MeshRenderer>();
            // Each attachment kind except camo gets two part pairs, a local and a remote one, and
            // both start inactive.
            foreach (var (l, parts) in new[] { ("SUPRESSORS", w.SUPRESSORS), ("SCOPES", w.SCOPES), ("SIGHTS", w.SIGHTS) })
                for (int j = 0; j < 2; j++)
                    parts.Add(new RemoteParts { Local = Go(p + l + "[" + j + "].Local", w.Weapon, false), Remote = Go(p + l + "[" + j + "].Remote", w.RemoteWeapon, false) });
            wc.MyWeapons.Add(w);
        }
        return g;
    }
}
