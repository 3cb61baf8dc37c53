/*
 * Tests the in-match player prefab through the GameTest harness: most tests start a TDM match and
 * join team 1 to get the local Mercenary, and some also spawn a SWAT player whose views are all
 * owned by the fake remote player Other. Each test drives input and frames through Host, then
 * checks component fields, UI text, PlayerPrefs and the RPC calls recorded in PhotonCloud.Sent.
 * Every remote object shares the one static Other, so in every test they all appear to come from
 * the same client.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    /// <summary>
    /// Owner given to every view under Theirs(); passing it as the damage source in ReceiveDamage
    /// makes the hit come from a non-local player.
    /// </summary>
    static PhotonPlayer Other = new PhotonPlayer(false, "Other");

    // In a TDM match, joined to team 1: my spawned player.
    static GameObject Me()
    {
        Match();
        Click("JoinTeam1Btn");
        return Find("Mercenary(Clone)");
    }

    // Another client's player as it appears here.
    static GameObject Theirs()
    {
        // The object is created on this client, so each PhotonView, inactive children included, is
        // reassigned to Other to make the copy count as another player's.
        var g = PhotonNetwork.Instantiate("SWAT", new Vector3(5, 1, 0), Quaternion.identity, 0);
        foreach (var v in g.GetComponentsInChildren<PhotonView>(true)) v.owner = Other;
        return g;
    }

    /// <summary>
    /// Searches g and its active children, with g first, and throws if no match exists rather than
    /// returning null.
    /// </summary>
    static T In<T>(GameObject g) { return g.GetComponentsInChildren<T>()[0]; }

    /// <summary>
    /// For w = 1 this writes "_Costume_Weapon_Supressor_1" = 1, Scope 1, Sight 0, Camo 1 and the
    /// camo element id of item Id(1, 3, 1).
    /// </summary>
    static void Saved(int w)
    {
        foreach (var (k, v) in new[] { ("Supressor", 1), ("Scope", 1), ("Sight", 0), ("Camo", 1), ("Camo_ElementID", Scenes.Id(w, 3, 1)) })
            PlayerPrefs.SetInt("_Costume_Weapon_" + k + "_" + w, v);
    }

    /// <summary>
    /// Flattens suppressors, then scopes, then sights into one bool array; with two parts per list,
    /// Saved's values Supressor 1, Scope 1 and Sight 0 become true at indices 1, 3 and 4.
    /// </summary>
    static bool[] Parts(WEAPONS w, bool remote)
    {
        return new[] { w.SUPRESSORS, w.SCOPES, w.SIGHTS }.SelectMany(l => l.Select(p => (remote ? p.Remote : p.Local).activeSelf)).ToArray();
    }

    [Fact]
    public void WeaponCostumeShowsSavedPartsAndSendsThem()
    {
        var p = Me();
        Saved(1);
        PlayerConfigSettings.WeaponID = 1;
        var wc = In<WeaponCostume>(p);
        wc.LoadWeapons();
        var w = wc.MyWeapons[1];
        Assert.Equal(new[] { false, true, false, true, true, false }, Parts(w, false));
        Assert.Equal(Scenes.Db.FindItem(Scenes.Id(1, 3, 1)).ItemCamo, w.Weapon.GetComponent<SkinnedMeshRenderer>().material.mainTexture);
        // The owner's weapon shows only Local parts; every Remote part stays hidden.
        Assert.All(Parts(w, true), Assert.False);
        Assert.True(w.isSupressed);
        Assert.Equal(new[] { "Trigger", "HandleSupressor" }, PhotonCloud.Sent.TakeLast(2).Select(s => s.method));
        // Trigger is second to last and carries the saved costume values, ending with the camo
        // element id.
        Assert.Equal(new object[] { 1, 1, 1, 0, Scenes.Id(1, 3, 1) }, PhotonCloud.Sent[^2].args);
        var t = In<WeaponCostume>(Theirs());
        int n = PhotonCloud.Sent.Count;
        t.LoadWeapons();
        // Loading on a copy owned by Other sends no RPCs.
        Assert.Equal(n, PhotonCloud.Sent.Count);
        // Replaying the owner's Trigger arguments on the copy applies them to its Remote parts and
        // its RemoteWeapon MeshRenderer, leaving the Local parts hidden.
        t.GetComponent<PhotonView>().RPC("Trigger", PhotonTargets.All, PhotonCloud.Sent[^2].args);
        var r = t.MyWeapons[1];
        Assert.Equal(new[] { false, true, false, true, true, false }, Parts(r, true));
        Assert.All(Parts(r, false), Assert.False);
        Assert.Equal(Scenes.Db.FindItem(Scenes.Id(1, 3, 1)).ItemCamo, r.RemoteWeapon.GetComponent<MeshRenderer>().material.mainTexture);
    }

    [Fact]
    public void LadderLatchesClimbsAndLetsGo()
    {
        var p = Me();
        var lp = p.GetComponent<LadderPlayer>();
        var fc = p.GetComponent<FPScontroller>();
        // Latched means both LadderPlayer and FPScontroller report it, read through the harness's
        // Field helper.
        System.Func<bool> on = () => Field<bool>(lp, "latchedToLadder") && Field<bool>(fc, "onLadder");
        System.Func<float> y = () => p.transform.position.y;
        Host.SetAxis("Vertical", 1);
        Host.Run(0.3f);
        Assert.True(on());
        float y0 = y();
        Host.Frame();
        Assert.True(y() > y0);
        // With forward still held, looking far down reverses the climb; one frame is run before
        // measuring so the new look takes effect.
        Host.SetAxis("Mouse Y", -100);
        Host.Frame();
        y0 = y();
        Host.Frame();
        Assert.True(y() < y0);
        Key(KeyCode.Space);
        Assert.False(Field<bool>(lp, "latchedToLadder") || Field<bool>(fc, "onLadder"));
        // Looking up from the reset spot latches again, and 1.5 s later the player has climbed off
        // the top, above y = 5, with both flags cleared.
        Host.SetAxis("Mouse Y", 100);
        p.transform.position = new Vector3(0, 1, 0);
        Host.Run(0.3f);
        Assert.True(on());
        Host.Run(1.5f);
        Assert.False(Field<bool>(lp, "latchedToLadder") || Field<bool>(fc, "onLadder"));
        Assert.True(y() > 5);
    }

    [Fact]
    public void EnableHelperFollowsTheTaggedObject()
    {
        var p = Me();
        var eh = p.GetComponent<EnableHelper>();
        // Samples the five things the helper toggles: control, the weapon manager, the selected
        // weapon and both mouse looks.
        System.Func<bool[]> st = () => new[] { eh.fpsController.canControl, eh.weaponManager.enabled, eh.weaponManager.SelectedWeapon.enabled, eh.mouseLook1.enabled, eh.mouseLook2.enabled };
        var h = Find("EnableHelper");
        h.SetActive(false);
        Host.Frame();
        Assert.All(st(), Assert.False);
        h.SetActive(true);
        Host.Frame();
        Assert.All(st(), Assert.True);
        // Destroy takes effect at the end of the frame, so two frames pass before the check.
        Object.Destroy(h);
        Host.Frame();
        Host.Frame();
        Assert.All(st(), Assert.False);
        // A new object with the tag is found again within 0.04 s.
        new GameObject("EnableHelper").tag = "EnableHelper";
        Host.Run(0.04f);
        Assert.All(st(), Assert.True);
    }

    [Fact]
    public void DamageLowersHealthAndKillPays()
    {
        var p = Me();
        var pd = p.GetComponent<PlayerDamage>();
        Assert.Equal("100", Text("PlayerHealthUI"));
        // A 20 damage hit takes health from 100 to 70, and the UI shows the same value.
        p.SendMessage("ApplyDamage", 20f);
        Assert.Equal(70, pd.health);
        Assert.Equal("70", Text("PlayerHealthUI"));
        // The second hit is lethal; the kill is paid into both PlayerConfigSettings and the
        // "Currency" pref, the player object is removed and "Parent" appears until a team is
        // joined again.
        p.SendMessage("ApplyDamage", 60f);
        Host.Frame();
        Assert.Equal("0", Text("PlayerHealthUI"));
        Assert.Equal(5050, PlayerConfigSettings.Currency);
        Assert.Equal(5050, PlayerPrefs.GetInt("Currency"));
        Assert.Equal("$5050", Text("CurrencyText"));
        Assert.Null(Find("Mercenary(Clone)"));
        Assert.NotNull(Find("Parent"));
        Assert.True(Click("JoinTeam2Btn"));
        Assert.Equal("100", Text("PlayerHealthUI"));
    }

    [Fact]
    public void DamageAcrossClientsPaysOnlyTheLocalKillerOnce()
    {
        var p = Me();
        var t = Theirs();
        // Two lethal hits on the remote copy leave the currency at 5050, the same figure as after
        // one kill, and the local player is untouched.
        t.SendMessage("ApplyDamage", 95f);
        t.SendMessage("ApplyDamage", 95f);
        Host.Frame();
        Assert.Equal(5050, PlayerConfigSettings.Currency);
        Assert.Equal("100", Text("PlayerHealthUI"));
        Assert.NotNull(Find("SWAT(Clone)"));
        Assert.Null(Find("Parent"));
        // Death from Other's RPC removes the local player without any further payment.
        p.GetComponent<PhotonView>().RPC("ReceiveDamage", PhotonTargets.All, 100f, Other);
        Host.Frame();
        Assert.Equal(5050, PlayerConfigSettings.Currency);
        Assert.Null(Find("Mercenary(Clone)"));
    }

    [Fact]
    public void ShotRelaysItsGunTypeValueToOthers()
    {
        var ws = In<WeaponScript>(Me());
        var m = new[] { "SyncMachineGun", "SyncShotGun", "SyncGrenadeLauncher", "SyncKnife" };
        // Expected arguments in gun type order 0 to 3: error angle as float, shotgun fractions as
        // int, launcher speed as float, and none for the knife.
        var v = new[] { new object[] { 2f }, new object[] { 8 }, new object[] { 20f }, new object[0] };
        for (int i = 0; i < 4; i++)
        {
            ws.GunType = (WeaponScript.gunType)i;
            Host.Press(KeyCode.Mouse0);
            Host.Frame();
            var s = PhotonCloud.Sent.Last();
            Assert.Equal((m[i], PhotonTargets.Others), (s.method, s.target));
            Assert.Equal(v[i], s.args);
        }
        var r = Theirs();
        var pv = r.GetComponent<PhotonView>();
        // On the receiving copy each Sync RPC stores its value in the matching field.
        pv.RPC("SyncMachineGun", PhotonTargets.All, 5f);
        pv.RPC("SyncShotGun", PhotonTargets.All, 3);
        pv.RPC("SyncGrenadeLauncher", PhotonTargets.All, 9f);
        var rw = In<WeaponScript>(r);
        Assert.Equal((5f, 3, 9f), (rw.errorAngle, rw.ShotGun.fractions, rw.grenadeLauncher.initialSpeed));
    }

    [Fact]
    public void SpawnProtectionFlashFadesIn02Seconds()
    {
        Match();
        var r = Find<MeshRenderer>("SpawnProtection");
        Assert.Equal(0f, r.material.color.a);
        // The flash starts at alpha 1 and drops 5 per second: one 0.02 s frame gives 0.9, 0.1 s
        // more gives 0.4, and the next 0.1 s bottoms out at 0.
        Find<SpawnProtection>("SpawnProtection").GetHit();
        Host.Frame();
        var c = r.material.color;
        Assert.Equal((1f, 0f, 0f), (c.r, c.g, c.b));
        Assert.Equal(0.9f, c.a, 3);
        Host.Run(0.1f);
        Assert.Equal(0.4f, r.material.color.a, 3);
        Host.Run(0.1f);
        Assert.Equal(0f, r.material.color.a);
    }

    [Fact]
    public void FramesPerSecondAveragesEachInterval()
    {
        Match();
        // The default frame is 0.02 s, so one second averages to 50.00.
        Host.Run(1);
        Assert.Contains("50.00", Host.Labels);
        // Ten 0.1 s frames fill a one-second interval, averaging 10 frames per second, shown both
        // in the fps field and as a GUI label.
        for (int i = 0; i < 10; i++) Host.Frame(0.1f);
        Assert.Equal("10.00", Find<FramesPerSecond>("FramesPerSecond").fps);
        Assert.Contains("10.00", Host.Labels);
    }
}
