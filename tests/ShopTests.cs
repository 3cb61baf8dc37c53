/*
 * Tests the main-menu weapon customizer and shop, plus some small menu and effect components.
 * Shop() opens the customize menu and returns its weapon list, where browsing starts on index 0
 * (M4) and stepping left wraps to index 2 (the sniper). Scenes.Id builds item ids from weapon,
 * kind and index; tests seed ownership and money through PlayerPrefs, click named buttons, and
 * read UI text, RawImage texture names, prefs and PlayerConfigSettings. Several tests call Shop()
 * again to check that purchases and selections survive a reload through prefs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using P = PlayerConfigSettings;

public class ShopTests : GameTest
{
    // The menu with the customize menu open.
    static List<Weapon> Shop() { Menu(); Click("CustomizeCharacterBtn2"); return WeaponCustomizerMenu.instance.Weapons; }
    /// <summary>
    /// Marks an item owned through the pref key the shop reads.
    /// </summary>
    static void Own(int id) { PlayerPrefs.SetInt("_Item_Purchased_" + id, 1); }
    static string Img(string n) { return Find<RawImage>(n).texture.name; }

    [Fact] // Every list wraps at both ends; owned parts show on the model, unowned ones leave it bare
    public void BrowsingCyclesAndTheModelFollows()
    {
        Own(Scenes.Id(0, 0, 1));
        Own(Scenes.Id(0, 3, 1));
        var w = Shop();
        Click("ChangeWeaponLefTBtn");
        Assert.Equal("Sniper Sniper", Text("WeaponNameText") + " " + Img("WeaponImage"));
        Assert.True(w[2].DisplayWeapon.activeSelf && !w[0].DisplayWeapon.activeSelf);
        Click("ChangeWeaponRightBtn");
        Assert.Equal("M4 M4", Text("WeaponNameText") + " " + Img("WeaponImage"));
        Assert.True(w[0].DisplayWeapon.activeSelf && !w[2].DisplayWeapon.activeSelf);
        // k holds button stems (camo buttons use "Cammo" and take no "Btn" suffix), a the default
        // part per kind, b the index 1 part per kind.
        string[] k = { "Supressor", "Scope", "Sight", "Cammo" }, a = { "NoSupressor", "NoScope", "IronSight", "NoCamo" }, b = { "Silencer", "ACOG", "RedDot", "Desert" };
        for (int i = 0; i < 4; i++)
        {
            string img = Scenes.Kinds[i] + "Image", s = i < 3 ? "Btn" : "";
            // From the default, right reaches index 1, right again wraps to the default, left
            // wraps back to index 1, left returns to the default, so each list has two entries.
            foreach (var (btn, part) in new[] { ("Right", b), ("Right", a), ("Left", b), ("Left", a) })
            {
                Click("Change" + k[i] + btn + s);
                Assert.Equal(part[i], Img(img));
            }
        }
        // Camo index 1 of weapon 0 is owned, so browsing to it repaints the display mesh.
        var mesh = w[0].DisplayMesh.GetComponent<MeshRenderer>().material;
        Assert.Equal("NoCamo", mesh.mainTexture.name);
        Click("ChangeCammoRight");
        Assert.Equal("Desert", mesh.mainTexture.name);
        Assert.True(w[0]._Scope[0].DisplayModel.activeSelf);
        // Scope index 1 is not owned, so browsing to it hides every scope model rather than
        // showing it.
        Click("ChangeScopeRightBtn");
        Assert.False(w[0]._Scope[0].DisplayModel.activeSelf || w[0]._Scope[1].DisplayModel.activeSelf);
        // The owned suppressor is shown and the default one hidden.
        Click("ChangeSupressorRightBtn");
        Assert.True(w[0]._Supressors[1].DisplayModel.activeSelf && !w[0]._Supressors[0].DisplayModel.activeSelf);
    }

    [Fact] // Each kind charges; an exact balance buys, a low one buys nothing; a rank lock; all kept after a restart
    public void BuyingChargesThePriceAndIsKept()
    {
        // Money is exactly enough for suppressor, camo and gun; after the two parts the balance
        // equals GunPrice, so the sniper buy leaves $0.
        PlayerPrefs.SetInt("Currency", Scenes.Prices[0] + Scenes.Prices[3] + Scenes.GunPrice);
        var w = Shop();
        Click("ChangeSupressorRightBtn");
        Click("Supressor.BuyButton");
        Click("ChangeCammoRight");
        Click("Camo.BuyButton");
        Assert.True(w[0]._Supressors[1].info.myItem.itemPurchased && w[0]._Camos[1].info.myItem.itemPurchased);
        Click("ChangeWeaponLefTBtn");
        Assert.Equal(Scenes.GunPrice, P.Currency);
        Assert.Equal("$1500", Text("Weapon.Price"));
        Click("Weapon.BuyButton");
        Assert.True(w[2].info.myItem.itemPurchased);
        Assert.Equal("$0", Text("WepCustomizerText"));
        // With a zero balance neither purchase goes through.
        Click("ChangeCammoRight");
        Click("Camo.BuyButton");
        Click("ChangeScopeRightBtn");
        Click("Scope.BuyButton");
        Assert.False(w[2]._Camos[1].info.myItem.itemPurchased || w[2]._Scope[1].info.myItem.itemPurchased);
        Assert.Equal("$700", Text("Scope.Price"));
        // Two steps right from the sniper wrap 2 to 0 to 1.
        Click("ChangeWeaponRightBtn");
        Click("ChangeWeaponRightBtn");
        Click("ChangeScopeRightBtn");
        // Scope index 1 on weapon 1 needs rank 3, so its buy button and price are removed and the
        // rank text shown instead.
        Assert.Equal("Rank 3", Text("Scope.RankRequiredText"));
        Assert.Null(Find("Scope.BuyButton") ?? Find("Scope.Price"));
        // Raising the level and reopening the menu lifts the lock, while the $0 balance shows that
        // earlier purchases were kept.
        PlayerPrefs.SetInt("MyLevel", Scenes.ScopeRank);
        Scenes.Register();
        Shop();
        Assert.Equal("$0", Text("WepCustomizerText"));
        Click("ChangeScopeRightBtn");
        Assert.Null(Find("Scope.RankRequired"));
        Assert.Equal("$700", Text("Scope.Price"));
        // Weapon 0 still shows the suppressor and camo bought for it.
        Click("ChangeWeaponLefTBtn");
        Assert.Equal("Silencer Desert", Img("SupressorImage") + " " + Img("CamoImage"));
        Click("ChangeWeaponLefTBtn");
        Assert.Null(Find("Weapon.BuyButton"));
        // Raising the sniper's rank requirement above the player's level shows a rank lock even
        // though the gun is owned.
        Scenes.Db.FindItem(Scenes.Id(2)).itemRankRequired = Scenes.ScopeRank + 1;
        Shop();
        Assert.Equal("Rank 4", Text("Weapon.RankRequiredText"));
        Assert.Null(Find("Weapon.BuyButton"));
    }

    [Fact] // Select keeps a part, browsing does not; switching weapons reads each weapon's own back
    public void SelectSavesPartsPerWeapon()
    {
        // Owns index 1 of all four kinds for weapon 0.
        for (int k = 0; k < 4; k++) Own(Scenes.Id(0, k, 1));
        Shop();
        foreach (string n in new[] { "Supressor", "Scope", "Sight" }) Click("Change" + n + "RightBtn");
        Click("ChangeCammoRight");
        foreach (string n in Scenes.Kinds) Click(n + ".SelectButton");
        // Browsing after Select changes the display but not the saved prefs.
        Click("ChangeSupressorLeftBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("_Costume_Weapon_Sight_0"));
        Click("ChangeWeaponRightBtn");
        // Weapon 1 has nothing saved, so every id reads 0 and its camo element id is stored as
        // Id(1, 3, 0).
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { P.SupressorID, P.ScopeID, P.SightID, P.CamoID });
        Assert.Equal(Scenes.Id(1, 3, 0), PlayerPrefs.GetInt("_Costume_Weapon_Camo_ElementID_1"));
        Click("ChangeWeaponLefTBtn");
        // Returning to weapon 0 restores the selected parts, not the browsed default suppressor.
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { P.SupressorID, P.ScopeID, P.SightID, P.CamoID });
        Assert.Equal(Scenes.Id(0, 3, 1), P.CamoElementID);
        Assert.Equal("Silencer", Img("SupressorImage"));
    }

    [Fact] // Defaults have no buttons; an owned weapon's flag survives a reload, its id listed once
    public void EquipAndUnequipOwnedWeapon()
    {
        Own(Scenes.Id(2));
        Shop();
        // Default weapons get neither button.
        Assert.Null(Find("Weapon.EquiptBtn") ?? Find("Weapon.UnEquipBtn"));
        Click("ChangeWeaponLefTBtn");
        Click("Weapon.EquiptBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("_Weapon_Equip_2"));
        Shop();
        // After a reload the sniper's id is listed once after the defaults; unequipping removes it
        // and clears its pref.
        Assert.Equal(new[] { 0, 1, 2 }, Scenes.GunDb.EquipWeaponIDs);
        Click("Weapon.UnEquipBtn");
        Assert.Equal(new[] { 0, 1 }, Scenes.GunDb.EquipWeaponIDs);
        Assert.Equal(0, PlayerPrefs.GetInt("_Weapon_Equip_2"));
        Assert.NotNull(Find("Weapon.EquiptBtn"));
    }

    [Fact]
    public void CostumeSavesLoadsIntoTheMenuAndResets()
    {
        P.PlayerCharacterModel = P.PlayerHeadCostume = P.PlayerBodyCostume = 1;
        SaveLoad.SaveCharacter(2);
        // Zeroing before loading shows that the values come back from slot 2; the middle body was
        // never set, so it loads as 0.
        P.PlayerCharacterModel = P.PlayerHeadCostume = P.PlayerBodyCostume = 0;
        Shop();
        SaveLoad.LoadCharacter(2, true);
        var c = Find<CharEnablerDisplayer>("CharEnablerDisplayer").Characters;
        Assert.Equal(new[] { 1, 1, 0, 1 }, new[] { P.PlayerCharacterModel, P.PlayerHeadCostume, P.PlayerMiddleBodyCostume, P.PlayerBodyCostume });
        // Character 1's model, head 1, middle body 0 and body 1 are active; character 0's model is
        // hidden.
        Assert.Equal(new[] { false, true, false, true, true, false, false, true }, new[] { c[0].Model, c[1].Model, c[1].Heads[0], c[1].Heads[1], c[1].MiddleBodies[0], c[1].MiddleBodies[1], c[1].Bodies[0], c[1].Bodies[1] }.Select(g => g.activeSelf));
        SaveLoad.ResetPrefs(2);
        SaveLoad.LoadCharacter(2, false);
        Assert.Equal(0, P.PlayerCharacterModel + P.PlayerHeadCostume + P.PlayerBodyCostume);
    }

    [Fact] // At Start, only when ticked
    public void CamoResetLocksCamosWhenTicked()
    {
        // The scene is reloaded each pass and the state reset after loading, so the first frame's
        // Start runs against the same starting state.
        foreach (bool t in new[] { false, true })
        {
            Host.LoadScene("MainMenu");
            var r = Find<CamoReset>("CamoReset");
            r.Reset = t;
            r.AllCamos.ForEach(c => c.isLocked = false);
            r.AllCamoSettings.ForEach(s => s._RequestedIndex = s.SelectedIndex = 1);
            Host.Frame();
            Assert.All(r.AllCamos, c => Assert.Equal(t, c.isLocked));
            // Ticked resets both indices to 0 and locks every camo; unticked leaves them at 1 and
            // unlocked.
            Assert.All(r.AllCamoSettings, s => Assert.Equal(t ? "00" : "11", "" + s._RequestedIndex + s.SelectedIndex));
        }
    }

    [Fact]
    public void MenuButtonsHoverLoadLinkAndQuit()
    {
        Lobby();
        foreach (string n in new[] { "MenuButtons", "MenuButtonsSecondary" })
        {
            var m = Find<Renderer>(n).material;
            // Hovering turns the material red and leaving restores white.
            Host.Hover(Find(n));
            Assert.Equal(Color.red, m.color);
            Host.Hover(null);
            Assert.Equal(Color.white, m.color);
        }
        Click("OnFacebook");
        Assert.Contains("OpenURL https://social.example/studio-page/", Host.Log);
        Click("MainFirst");
        Assert.Equal("Main", Scene());
        Host.Frame();
        // A frame runs between scene loads so each load completes before the next click.
        Click("OnMouseUpLoadMainMenu");
        Assert.Equal("MainMenu", Scene());
        Host.Frame();
        Assert.False(Host.QuitRequested);
        Click("ExitGame");
        Assert.True(Host.QuitRequested);
        Host.QuitRequested = false;
        // With isQuit set, the YouTube button requests quit instead of opening a URL.
        Find<MenuButtons>("MenuButtons").isQuit = true;
        Host.Log.Clear();
        Click("OnYoutube");
        Assert.True(Host.QuitRequested);
        Assert.DoesNotContain(Host.Log, l => l.StartsWith("OpenURL"));
        // With Escape held, disabling either component still requests quit, so each one handles
        // Escape alone.
        Host.Press(KeyCode.Escape);
        foreach (MonoBehaviour b in new MonoBehaviour[] { Find<MenuButtons>("MenuButtons"), Find<MenuButtonsSecondary>("MenuButtonsSecondary") })
        {
            Host.QuitRequested = false;
            b.enabled = false;
            Host.Frame();
            Assert.True(Host.QuitRequested);
            b.enabled = true;
        }
    }

    [Fact]
    public void MuzzleFlashTimedDestructorAndRotateObject()
    {
        MuzzleFX fx = null;
        TimedObjectDestructor keep = null, drop = null;
        RotateObject rot = null;
        // Objects are created inside one Build step so all are configured before their first
        // update.
        Host.Build(() =>
        {
            fx = new GameObject("fx").AddComponent<MuzzleFX>();
            fx.scaleParam = 2;
            fx.scaleVector = new Vector3(1, 2, 1);
            fx.rotationSpeed = 0.5f;
            foreach (bool d in new[] { true, false })
            {
                var t = new GameObject("t").AddComponent<TimedObjectDestructor>();
                t.timeOut = 0.5f;
                t.detachChildren = d;
                new GameObject("child").transform.SetParent(t.transform);
                if (d) keep = t; else drop = t;
            }
            rot = new GameObject("rot").AddComponent<RotateObject>();
            rot.transform.localRotation = Quaternion.Euler(0, 30, 0);
        });
        var kid = keep.transform.GetChild(0);
        var kid2 = drop.transform.GetChild(0);
        var seen = new HashSet<float>();
        float zs = 0;
        for (int i = 0; i < 20; i++)
        {
            Host.Frame();
            Vector3 s = fx.transform.localScale;
            float z = fx.transform.localEulerAngles.z;
            // The flash scale x stays between 2 and 6 with y twice x, matching scaleVector (1, 2,
            // 1), while z rotation stays within 45 degrees.
            Assert.InRange(s.x, 2, 6);
            Assert.Equal(2 * s.x, s.y, 3);
            Assert.InRange(z, 0, 45.01f);
            seen.Add(s.x);
            zs += z;
        }
        Assert.True(seen.Count > 1 && zs > 0);
        Assert.True(keep && drop);
        Assert.Equal(30, rot.transform.localEulerAngles.y, 2);
        // Twenty 0.02 s frames plus 0.2 s pass the 0.5 s timeout, so both destructors are gone;
        // only the detaching one leaves its child alive without a parent.
        Host.Run(0.2f);
        Assert.False(keep || drop);
        Assert.True(kid && kid.parent == null);
        Assert.False(kid2);
        Host.Press(KeyCode.Mouse0);
        Host.Frame();
        // A click turns the object 120 degrees, from 30 to 150.
        Assert.Equal(150, rot.transform.localEulerAngles.y, 2);
    }

    [Fact] // absoluteURL is empty here
    public void PirateCheckDropsSuperWeaponsOffSite()
    {
        // Opening the menu runs the check, after which SuperWeapons reads 0.
        Menu();
        Assert.Equal(0, checkwebforpirate.SuperWeapons);
    }
}
