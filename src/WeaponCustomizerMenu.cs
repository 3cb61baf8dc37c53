/*
 * Runs a Unity weapon customization screen where the player steps through weapons and each
 * weapon's suppressors, sights, scopes and camos, previews them as images and 3D models, buys them
 * with in-game currency and stores choices. All methods share the current selection through the
 * static PlayerConfigSettings indices (WeaponID, SupressorID, SightID, ScopeID, CamoID) plus
 * Currency and MyLevel, instead of passing it around. Awake rebuilds the equip list and reads
 * per-weapon equip flags from PlayerPrefs. Start then loads previews, wires every button, and
 * finishes with CheckAll, which toggles buy, price, lock and select UI, and UpdateAll, which
 * toggles models and textures. Every step or purchase afterwards changes one index or one
 * ownership flag and repeats that Check and Update pass.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FlexyAssetEditor;

/// <summary>
/// A single scene component. Awake publishes it through the static instance field, and the rest of
/// its state lives in the Inspector-filled Weapons list and in PlayerConfigSettings.
/// </summary>
[System.Serializable]
public class WeaponCustomizerMenu : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake. If more than one menu wakes, the field points at whichever woke last.
	/// </summary>
	public static WeaponCustomizerMenu instance;

	/// <summary>
	/// Flat preview images. The Change methods and LoadWeaponConfig replace their textures, and
	/// they show the selected item whether or not it is owned.
	/// </summary>
	public RawImage SupressorImage, ScopeImage, SightImage, WeaponImage, CamoImage;

	/// <summary>
	/// Each Right button moves its index forward and each Left button moves it back, with
	/// wrap-around at the list ends. Start adds all of these listeners.
	/// </summary>
	public Button ChangeSupressorRightBtn, ChangeSupressorLeftBtn;
	public Button ChangeSightRightBtn, ChangeSightLeftBtn;
	public Button ChangeScopeRightBtn, ChangeScopeLeftBtn;
	public Button ChangeWeaponRightBtn,ChangeWeaponLefTBtn;
	public Button ChangeCammoRight, ChangeCammoLeft;

	/// <summary>
	/// Written only by LoadWeaponConfig, so it changes on Start and on weapon steps, not on
	/// attachment steps.
	/// </summary>
	public Text WeaponNameText;

	/// <summary>
	/// Indexed both by PlayerConfigSettings.WeaponID and by each entry's _WeaponGameID. Awake uses
	/// entry 0's _WeaponDB without a null check.
	/// </summary>
	public List<Weapon> Weapons = new List<Weapon>();

	/// <summary>
	/// Tells BuyItem which save call follows an attachment purchase. Weapons and camos pass none,
	/// which matches no case in the inner switch.
	/// </summary>
	private enum AttachmentType {none,scope,sight,supressor};

	#region Start
	/// <summary>
	/// Unity runs Awake before Start, so equip flags are loaded before any preview or button is set
	/// up.
	/// </summary>
	private void Awake()
	{
		// Set first so other objects can reach the menu through the static field during their own
		// Start.
		instance = this;
		// Each session starts from a known equip list. It is cleared and refilled with the two
		// defaults before any saved flags are applied, so equips saved earlier are added back only
		// through LoadWeaponEquiptData below. Weapons must hold at least one entry.
		Weapons [0]._WeaponDB.EquipWeaponIDs.Clear ();
		Weapons [0]._WeaponDB.EquiptWeapon(PlayerConfigSettings.DefaultWeapon1);
		Weapons [0]._WeaponDB.EquiptWeapon(PlayerConfigSettings.DefaultWeapon2);
		// Entries whose _WeaponDB is null are skipped entirely, so their isEquitped keeps its
		// serialized value.
		foreach(Weapon w in Weapons)
		{
			if(w._WeaponDB != null)
			{
				// The game ID is used as a list index here as well. An ID at or beyond
				// Weapons.Count throws before Start runs.
				LoadWeaponEquiptData (w._WeaponGameID);
			}
		}
	}
	/// <summary>
	/// Runs once after every Awake. The order is previews, profile level, listeners, then a final
	/// UI and model refresh.
	/// </summary>
	private void Start()
	{
		// The config is loaded before any listeners are added. It indexes every attachment list
		// with the current IDs, so those IDs must already be in range for the current weapon.
		LoadWeaponConfig();
		// LoadWeaponConfig already ran CheckAll. The CheckAll at the end of Start runs after this
		// call, so the rank checks on screen reflect whatever MyLevel holds once it returns.
		SaveLoad.LoadProfileLevel ();
		//Change Equipt
		ChangeSupressorRightBtn.onClick.AddListener(() => ChangeSupressorRight());
		ChangeSupressorLeftBtn.onClick.AddListener(() => ChangeSupressorLeft());
		ChangeSightRightBtn.onClick.AddListener(() => ChangeSightRight());
		ChangeSightLeftBtn.onClick.AddListener(() => ChangeSightLeft());
		ChangeScopeRightBtn.onClick.AddListener(() => ChangeScopeRight());
		ChangeScopeLeftBtn.onClick.AddListener(() => ChangeScopeLeft());
		ChangeWeaponRightBtn.onClick.AddListener(() => ChangeWeaponRight());
		ChangeWeaponLefTBtn.onClick.AddListener(() => ChangeWeaponLeft());
		ChangeCammoRight.onClick.AddListener(() => ChangeCamoRight());
		ChangeCammoLeft.onClick.AddListener (()=> ChangeCamoLeft());


		//Buy Equiptment

		if (Weapons [PlayerConfigSettings.WeaponID].BuyButton != null) {
			// The lambda reads PlayerConfigSettings.WeaponID when the button is clicked, not when
			// it is added, so it buys whichever weapon is current at that moment. Only the Buy
			// button of the weapon current at Start gets this listener.
			Weapons [PlayerConfigSettings.WeaponID].BuyButton.onClick.AddListener (() => BuyItem (Weapons [PlayerConfigSettings.WeaponID].info,null,AttachmentType.none));
		}
		if (Weapons [PlayerConfigSettings.WeaponID]._Supressors [PlayerConfigSettings.SupressorID].BuyButton != null) {
			// The attachment and its index are looked up again on every click, so the purchase
			// applies to the suppressor selected at click time. BuyItem needs a non-null
			// modification for attachments because it hides that item's Buy button and Price.
			Weapons [PlayerConfigSettings.WeaponID]._Supressors [PlayerConfigSettings.SupressorID].BuyButton.onClick.AddListener (() => BuyItem (Weapons [PlayerConfigSettings.WeaponID]._Supressors [PlayerConfigSettings.SupressorID].info,Weapons [PlayerConfigSettings.WeaponID]._Supressors [PlayerConfigSettings.SupressorID],AttachmentType.supressor));
		}
		// Same pattern as the suppressor. Only the Buy button of the scope current at Start gets a
		// listener, and the click acts on whatever ScopeID is current when it fires.
		if (Weapons [PlayerConfigSettings.WeaponID]._Scope [PlayerConfigSettings.ScopeID].BuyButton != null) {
			Weapons [PlayerConfigSettings.WeaponID]._Scope [PlayerConfigSettings.ScopeID].BuyButton.onClick.AddListener (() => BuyItem (Weapons [PlayerConfigSettings.WeaponID]._Scope [PlayerConfigSettings.ScopeID].info,Weapons [PlayerConfigSettings.WeaponID]._Scope [PlayerConfigSettings.ScopeID],AttachmentType.scope));
		}
		// The sight Buy button follows the scope and suppressor pattern, keyed by SightID at click
		// time.
		if (Weapons [PlayerConfigSettings.WeaponID]._Sights [PlayerConfigSettings.SightID].BuyButton != null) {
			Weapons [PlayerConfigSettings.WeaponID]._Sights [PlayerConfigSettings.SightID].BuyButton.onClick.AddListener (() => BuyItem (Weapons [PlayerConfigSettings.WeaponID]._Sights [PlayerConfigSettings.SightID].info,Weapons [PlayerConfigSettings.WeaponID]._Sights [PlayerConfigSettings.SightID],AttachmentType.sight));
		}
		if (Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].BuyButton != null) {
			// Camos pass a null modification. BuyItem's Camo branch works on the current camo
			// entry instead.
			Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].BuyButton.onClick.AddListener (() => BuyItem (Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].info,null,AttachmentType.none));
		}
		//Save Equpitment

		if (Weapons [PlayerConfigSettings.WeaponID]._Supressors [PlayerConfigSettings.SupressorID].SelectButton != null) {
			// Select buttons only save the current choice through SaveLoad. Ownership is not
			// checked here; CheckAll hides Select for unowned items.
			Weapons [PlayerConfigSettings.WeaponID]._Supressors [PlayerConfigSettings.SupressorID].SelectButton.onClick.AddListener (() => SaveSupressor());
		}
		// Only the Select button of the scope current at Start is wired.
		if (Weapons [PlayerConfigSettings.WeaponID]._Scope [PlayerConfigSettings.ScopeID].SelectButton != null) {
			Weapons [PlayerConfigSettings.WeaponID]._Scope [PlayerConfigSettings.ScopeID].SelectButton.onClick.AddListener (() => SaveScope());
		}
		// Only the Select button of the sight current at Start is wired.
		if (Weapons [PlayerConfigSettings.WeaponID]._Sights [PlayerConfigSettings.SightID].SelectButton != null) {
			Weapons [PlayerConfigSettings.WeaponID]._Sights [PlayerConfigSettings.SightID].SelectButton.onClick.AddListener (() => SaveSight());
		}
		// Only the Select button of the camo current at Start is wired; SaveCamo reads the camo
		// index at click time.
		if (Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].SelectButton != null) {
			Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].SelectButton.onClick.AddListener (() => SaveCamo());
		}
		//Equpit Button
		if (Weapons[PlayerConfigSettings.WeaponID].EquiptBtn != null)
		{
			// Equipt and UnEquipt use the game ID as an index into Weapons, so each weapon's
			// _WeaponGameID must equal its position in the list.
			Weapons[PlayerConfigSettings.WeaponID].EquiptBtn.onClick.AddListener(() => Equipt(Weapons[PlayerConfigSettings.WeaponID]._WeaponGameID));
		}
		// The Unequip listener mirrors the Equip one and resolves the weapon when clicked.
		if (Weapons[PlayerConfigSettings.WeaponID].UnEquipBtn != null)
		{
			// The weapon passed is the one current at click time, not at Start.
			Weapons[PlayerConfigSettings.WeaponID].UnEquipBtn.onClick.AddListener(() => UnEquipt(Weapons[PlayerConfigSettings.WeaponID]._WeaponGameID));
		}
		// CheckAll sets which buttons are visible and UpdateAll sets which 3D models and textures
		// are shown. This runs once so the screen matches the loaded state before any input.
		CheckAll();
		UpdateAll();
	}
	//Save Equipt Function
	private void Equipt(int weaponID)
	{
		// Default weapons hide both buttons and change no stored state, so the player can never
		// unequip them from this screen.
		if (Weapons [weaponID].isDefaultItem) {
			Weapons [weaponID].EquiptBtn.gameObject.SetActive (false);
			Weapons [weaponID].UnEquipBtn.gameObject.SetActive (false);
		} else {
			// An owned non-default weapon swaps to showing Unequip and records the equip in the DB
			// and in PlayerPrefs.
			if (Weapons [weaponID].info.myItem.itemPurchased)
			{
				Weapons [weaponID].EquiptBtn.gameObject.SetActive (false);
				Weapons [weaponID].UnEquipBtn.gameObject.SetActive (true);
				// The flag is set before SaveWeaponEquiptData, because that method writes
				// isEquitped as stored.
				Weapons [weaponID].isEquitped = true;
				Weapons [weaponID]._WeaponDB.EquiptWeapon (Weapons [weaponID]._WeaponGameID);
				SaveWeaponEquiptData (weaponID);
			}
			else
			{
				// An unowned weapon cannot be equipped, so both buttons stay hidden and nothing is
				// saved.
				Weapons [weaponID].EquiptBtn.gameObject.SetActive (false);
				Weapons [weaponID].UnEquipBtn.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Mirror of Equipt. It clears the flag and removes the weapon from the DB's equip list before
	/// saving, so the stored value becomes 0.
	/// </summary>
	private void UnEquipt(int weaponID)
	{
		// Default items get the same both-hidden result as in Equipt.
		if (Weapons [weaponID].isDefaultItem) {
			Weapons [weaponID].EquiptBtn.gameObject.SetActive (false);
			Weapons [weaponID].UnEquipBtn.gameObject.SetActive (false);
		} else {
			if (Weapons [weaponID].info.myItem.itemPurchased)
			{
				// After unequipping, the Equip button comes back so the player can reverse the
				// choice.
				Weapons [weaponID].EquiptBtn.gameObject.SetActive (true);
				Weapons [weaponID].UnEquipBtn.gameObject.SetActive (false);
				Weapons [weaponID].isEquitped = false;
				Weapons [weaponID]._WeaponDB.UnequiptWeapon (Weapons [weaponID]._WeaponGameID);
				SaveWeaponEquiptData (weaponID);
			}
			else
			{
				Weapons [weaponID].EquiptBtn.gameObject.SetActive (false);
				Weapons [weaponID].UnEquipBtn.gameObject.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Re-applies the stored isEquitped flag through Equipt or UnEquipt so the buttons match it.
	/// For default items both paths end with both buttons hidden.
	/// </summary>
	private void CheckEquipted(int weaponID)
	{
		if (Weapons [weaponID].isDefaultItem) {
			if (Weapons [weaponID].isEquitped) {
				Equipt (weaponID);
			} else {
				UnEquipt (weaponID);
			}
		} else {
			// For an owned weapon this routes through Equipt or UnEquipt, which call
			// SaveWeaponEquiptData, so reapplying a loaded flag writes the same value back to
			// PlayerPrefs.
			if (Weapons [weaponID].info.myItem.itemPurchased) {
				if (Weapons [weaponID].isEquitped) {
					Equipt (weaponID);
				} else {
					UnEquipt (weaponID);
				}
			}
			else
			{
				// An unowned weapon is not passed to Equipt or UnEquipt, so nothing is written for
				// it.
				Weapons [weaponID].EquiptBtn.gameObject.SetActive (false);
				Weapons [weaponID].UnEquipBtn.gameObject.SetActive (false);
			}
		}
	}
	//Save & Load Equpit Data On Weapon
	public void SaveWeaponEquiptData(int weaponID)
	{
		// The key is the fixed prefix plus the index, with 1 for equipped and 0 otherwise.
		// Equipping weapon 3 writes key "_Weapon_Equip_3" with value 1.
		PlayerPrefs.SetInt ("_Weapon_Equip_" + weaponID, Weapons[weaponID].isEquitped?1:0);
		// The log reads the key straight back, so it shows the value just written.
		Debug.Log ("Saved Weapon [ " + weaponID + " ] / Loading ( "  + PlayerPrefs.GetInt ("_Weapon_Equip_" + weaponID) + " )");
	}
	public void LoadWeaponEquiptData(int weaponID)
	{
		// A key that was never written reads back as 0, so a weapon with no saved entry loads as
		// unequipped.
		Weapons [weaponID].isEquitped = PlayerPrefs.GetInt ("_Weapon_Equip_" + weaponID) == 1;
		// Runs for every weapon with a DB in Awake and again for the shown weapon in
		// DefaultLoader.
		Debug.Log ("Loaded Equpit (" + Weapons[weaponID].isEquitped);
		if (Weapons [weaponID].isEquitped) {
			// Only a saved "equipped" adds the weapon to the DB. A saved 0 does not remove it, so
			// the defaults added in Awake stay equipped.
			Weapons [weaponID]._WeaponDB.EquiptWeapon (Weapons [weaponID]._WeaponGameID);
		}
		// CheckEquipted re-enters Equipt or UnEquipt, so this call also sets the Equip and Unequip
		// button visibility for that weapon.
		CheckEquipted (weaponID);
	}
	#endregion

	#region Change Data
	/// <summary>
	/// Steps back with wrap-around. With 3 suppressors, index 0 becomes 2. An empty list would give
	/// -1 and fail on the next index.
	/// </summary>
	public void ChangeSupressorLeft()
	{
		PlayerConfigSettings.SupressorID--;
		if(PlayerConfigSettings.SupressorID < 0)
		{
			PlayerConfigSettings.SupressorID = Weapons [PlayerConfigSettings.WeaponID]._Supressors.Count -1;
		}
		// The preview texture changes even for an unowned suppressor; only the 3D model is gated
		// on ownership.
		SupressorImage.texture = Weapons [PlayerConfigSettings.WeaponID]._Supressors [PlayerConfigSettings.SupressorID].AttachmentTexture;
		// SelectSupressor hides every suppressor model and shows this one only when it is
		// purchased.
		SelectSupressor (PlayerConfigSettings.WeaponID, PlayerConfigSettings.SupressorID);
		// CheckAll refreshes buy, price and select UI for the new index. UpdateAll then re-applies
		// all attachments and the camo to the model.
		CheckAll ();
		UpdateAll ();

	}
	/// <summary>
	/// Steps forward with wrap-around. With 3 suppressors, index 2 becomes 0.
	/// </summary>
	public void ChangeSupressorRight()
	{
		PlayerConfigSettings.SupressorID++;
		if(PlayerConfigSettings.SupressorID >= Weapons [PlayerConfigSettings.WeaponID]._Supressors.Count)
		{
			PlayerConfigSettings.SupressorID = 0;
		}
		SupressorImage.texture = Weapons [PlayerConfigSettings.WeaponID]._Supressors [PlayerConfigSettings.SupressorID].AttachmentTexture;
		SelectSupressor (PlayerConfigSettings.WeaponID, PlayerConfigSettings.SupressorID);
		CheckAll ();
		UpdateAll ();
	}

	/// <summary>
	/// Steps back with wrap-around. With 4 sights, index 0 becomes 3.
	/// </summary>
	public void ChangeSightLeft()
	{
		PlayerConfigSettings.SightID--;
		if(PlayerConfigSettings.SightID < 0)
		{
			PlayerConfigSettings.SightID = Weapons [PlayerConfigSettings.WeaponID]._Sights.Count -1;
		}
		// Here the model is selected before the preview image is set. The two calls do not depend
		// on each other.
		SelectSight (PlayerConfigSettings.WeaponID, PlayerConfigSettings.SightID);
		SightImage.texture = Weapons [PlayerConfigSettings.WeaponID]._Sights [PlayerConfigSettings.SightID].AttachmentTexture;
		CheckAll ();
		UpdateAll ();
	}
	/// <summary>
	/// Steps forward with wrap-around. With 4 sights, index 3 becomes 0.
	/// </summary>
	public void ChangeSightRight()
	{
		PlayerConfigSettings.SightID++;
		if(PlayerConfigSettings.SightID >= Weapons [PlayerConfigSettings.WeaponID]._Sights.Count)
		{
			PlayerConfigSettings.SightID = 0;
		}
		SelectSight (PlayerConfigSettings.WeaponID, PlayerConfigSettings.SightID);
		SightImage.texture = Weapons [PlayerConfigSettings.WeaponID]._Sights [PlayerConfigSettings.SightID].AttachmentTexture;
		CheckAll ();
		UpdateAll ();
	}

	/// <summary>
	/// Steps back with wrap-around over the current weapon's _Scope list. With 2 scopes, index 0
	/// becomes 1.
	/// </summary>
	public void ChangeScopeLeft()
	{
		PlayerConfigSettings.ScopeID--;
		if(PlayerConfigSettings.ScopeID < 0)
		{
			PlayerConfigSettings.ScopeID = Weapons [PlayerConfigSettings.WeaponID]._Scope.Count -1;
		}
		SelectScope (PlayerConfigSettings.WeaponID, PlayerConfigSettings.ScopeID);
		ScopeImage.texture = Weapons [PlayerConfigSettings.WeaponID]._Scope [PlayerConfigSettings.ScopeID].AttachmentTexture;
		CheckAll ();
		UpdateAll ();
	}
	/// <summary>
	/// Steps forward with wrap-around. With 2 scopes, index 1 becomes 0.
	/// </summary>
	public void ChangeScopeRight()
	{
		PlayerConfigSettings.ScopeID++;
		if(PlayerConfigSettings.ScopeID >= Weapons [PlayerConfigSettings.WeaponID]._Scope.Count)
		{
			PlayerConfigSettings.ScopeID = 0;
		}
		SelectScope (PlayerConfigSettings.WeaponID, PlayerConfigSettings.ScopeID);
		ScopeImage.texture = Weapons [PlayerConfigSettings.WeaponID]._Scope [PlayerConfigSettings.ScopeID].AttachmentTexture;
		CheckAll ();
		UpdateAll ();
	}

	public void ChangeWeaponLeft()
	{
		// Only the weapon index changes. The suppressor, sight, scope and camo IDs carry over, so
		// every weapon needs at least as many entries of each kind as the highest ID that can be
		// current.
		PlayerConfigSettings.WeaponID--;
		if(PlayerConfigSettings.WeaponID < 0)
		{
			// With 5 weapons, stepping left from 0 gives 4.
			PlayerConfigSettings.WeaponID = Weapons.Count -1;
		}
		SelectWeapon (PlayerConfigSettings.WeaponID);
		// LoadWeaponConfig runs after SelectWeapon, so the previews are rebuilt for the newly
		// shown weapon.
		LoadWeaponConfig ();
		CheckAll ();
		UpdateAll ();
	}
	/// <summary>
	/// Steps forward through Weapons with wrap-around. With 5 weapons, index 4 becomes 0.
	/// </summary>
	public void ChangeWeaponRight()
	{
		PlayerConfigSettings.WeaponID++;
		if(PlayerConfigSettings.WeaponID >= Weapons.Count)
		{
			PlayerConfigSettings.WeaponID = 0;
		}
		SelectWeapon (PlayerConfigSettings.WeaponID);
		// Rebuilds the previews, name and models for the new weapon and reloads its equip flag
		// through DefaultLoader.
		LoadWeaponConfig ();
		CheckAll ();
		UpdateAll ();
	}

	/// <summary>
	/// Steps back with wrap-around over the current weapon's _Camos. With 6 camos, index 0 becomes
	/// 5.
	/// </summary>
	public void ChangeCamoLeft()
	{
		PlayerConfigSettings.CamoID--;
		if(PlayerConfigSettings.CamoID < 0)
		{
			PlayerConfigSettings.CamoID = Weapons [PlayerConfigSettings.WeaponID]._Camos.Count -1;
		}
		// The preview uses FindCamoTexture whether or not the camo is owned. SelectTexture then
		// applies it to the model only if it is purchased.
		CamoImage.texture = Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].FindCamoTexture ();
		// SelectTexture leaves the model untouched for an unowned camo, so the model keeps the
		// last texture applied to it.
		SelectTexture (PlayerConfigSettings.WeaponID,PlayerConfigSettings.CamoID, Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].FindCamoTexture());
		CheckAll ();
		UpdateAll ();
	}
	/// <summary>
	/// Steps forward with wrap-around. With 6 camos, index 5 becomes 0.
	/// </summary>
	public void ChangeCamoRight()
	{
		PlayerConfigSettings.CamoID++;
		if(PlayerConfigSettings.CamoID >= Weapons [PlayerConfigSettings.WeaponID]._Camos.Count)
		{
			PlayerConfigSettings.CamoID = 0;
		}
		// Same preview-then-apply order as ChangeCamoLeft.
		CamoImage.texture = Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].FindCamoTexture();
		SelectTexture (PlayerConfigSettings.WeaponID,PlayerConfigSettings.CamoID, Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].FindCamoTexture());
		CheckAll ();
		UpdateAll ();
	}

	/// <summary>
	/// Only the weapon index is passed; the current SupressorID is not an argument here.
	/// </summary>
	private void SaveSupressor()
	{
		SaveLoad.SaveWeaponSupressor (PlayerConfigSettings.WeaponID);
	}
	/// <summary>
	/// Passes only the weapon index, like SaveSupressor.
	/// </summary>
	private void SaveSight()
	{
		SaveLoad.SaveWeaponSight (PlayerConfigSettings.WeaponID);
	}
	/// <summary>
	/// Passes only the weapon index, like SaveSupressor.
	/// </summary>
	private void SaveScope()
	{
		SaveLoad.SaveWeaponScope (PlayerConfigSettings.WeaponID);
	}
	private void SaveCamo()
	{
		// Camos are saved by their element ID. The other attachments pass only the weapon index.
		SaveLoad.SaveWeaponCamo (PlayerConfigSettings.WeaponID,Weapons[PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].info.MyElementID);
	}
	#endregion
	#region Load Configs
	/// <summary>
	/// Applies the current selection to the 3D display in order: weapon first, because the Select
	/// methods refresh that weapon's display.
	/// </summary>
	private void DefaultLoader()
	{
		// SelectWeapon shows only this weapon's model, then the attachment and camo calls toggle
		// models on that weapon.
		SelectWeapon (PlayerConfigSettings.WeaponID);
		SelectScope (PlayerConfigSettings.WeaponID,PlayerConfigSettings.ScopeID);
		SelectSight (PlayerConfigSettings.WeaponID,PlayerConfigSettings.SightID);
		SelectSupressor (PlayerConfigSettings.WeaponID,PlayerConfigSettings.SupressorID);
		// The camo texture is looked up here and applied only if that camo is owned.
		SelectTexture (PlayerConfigSettings.WeaponID,PlayerConfigSettings.CamoID, Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].FindCamoTexture());
		// Loads the saved equip flag for the shown weapon and refreshes its Equip and Unequip
		// buttons.
		LoadWeaponEquiptData(Weapons[PlayerConfigSettings.WeaponID]._WeaponGameID);
	}
	/// <summary>
	/// Called from Start and from both weapon step methods. It needs every current attachment index
	/// to be valid for the current weapon.
	/// </summary>
	private void LoadWeaponConfig()
	{
		// The weapon preview comes from the weapon's own WeaponImage entry, not from a camo.
		WeaponImage.texture = Weapons [PlayerConfigSettings.WeaponID].WeaponImage.AttachmentTexture;
		SupressorImage.texture = Weapons [PlayerConfigSettings.WeaponID]._Supressors [PlayerConfigSettings.SupressorID].AttachmentTexture;
		ScopeImage.texture = Weapons [PlayerConfigSettings.WeaponID]._Scope [PlayerConfigSettings.ScopeID].AttachmentTexture;
		SightImage.texture = Weapons [PlayerConfigSettings.WeaponID]._Sights [PlayerConfigSettings.SightID].AttachmentTexture;
		// A missing camo entry at the current index falls back to the first camo's texture.
		// Otherwise the item's own ItemCamo is shown.
		if (Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID] == null) {
			CamoImage.texture = Weapons [PlayerConfigSettings.WeaponID]._Camos [0].FindCamoTexture ();
		} else {
			// This branch shows the item's stored ItemCamo, while the Change methods show
			// FindCamoTexture, so the two images can differ for the same camo.
			CamoImage.texture = Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].info.myItem.ItemCamo;
		}
		// The name label is refreshed only here.
		WeaponNameText.text = Weapons [PlayerConfigSettings.WeaponID].WeaponName;
		//Apply
		DefaultLoader ();
		// SelectWeapon inside DefaultLoader has already run CheckAll. This call runs again after
		// the attachment models and equip flag are applied.
		CheckAll ();
	}
	/// <summary>
	/// Hides every weapon model so only one is visible. Each entry must have a DisplayWeapon.
	/// </summary>
	private void SelectWeapon(int id)
	{
		// Every entry must have a DisplayWeapon assigned, or this loop throws before the chosen
		// model is shown.
		foreach(Weapon w in Weapons )
		{
			w.DisplayWeapon.SetActive (false);
		}
		Weapons [id].DisplayWeapon.SetActive (true);
		// HardUpdateDisplay runs after the model is activated, so the display refresh sees the
		// visible weapon.
		Weapons [id].My3DObjectUI.HardUpdateDisplay ();
		CheckAll ();
		// Runs after the UI refresh, so CheckAll above sees the state from before this load.
		SaveLoad.LoadWeapons (id);
	}
	/// <summary>
	/// Hides all suppressor models first, then shows the selected one only if it is purchased. An
	/// unowned selection therefore previews the bare weapon.
	/// </summary>
	private void SelectSupressor(int wepID,int supressorID)
	{
		// Every suppressor model of the weapon is hidden first, so at most one is visible
		// afterwards.
		foreach(WeaponModification s in Weapons [wepID]._Supressors)
		{
			s.DisplayModel.SetActive (false);
		}
		if (Weapons [wepID]._Supressors [supressorID].info.myItem.itemPurchased) {
			Weapons [wepID]._Supressors [supressorID].DisplayModel.SetActive (true);
			// The display is refreshed only when a model was turned on. An unowned choice leaves
			// all suppressors hidden without a refresh.
			Weapons [wepID].My3DObjectUI.HardUpdateDisplay ();
		}
	}
	/// <summary>
	/// Same hide-all-then-show-if-owned rule as SelectSupressor, over the _Scope list.
	/// </summary>
	private void SelectScope(int wepID,int scopeID)
	{
		foreach(WeaponModification s in Weapons [wepID]._Scope)
		{
			s.DisplayModel.SetActive (false);
		}
		// An unowned scope leaves every scope model hidden, so the weapon previews without one.
		if (Weapons [wepID]._Scope [scopeID].info.myItem.itemPurchased) {
			Weapons [wepID]._Scope [scopeID].DisplayModel.SetActive (true);
			Weapons [wepID].My3DObjectUI.HardUpdateDisplay ();
		}
	}
	/// <summary>
	/// Same hide-all-then-show-if-owned rule as SelectSupressor, over the _Sights list.
	/// </summary>
	private void SelectSight(int wepID,int sightID)
	{
		foreach(WeaponModification s in Weapons [wepID]._Sights)
		{
			s.DisplayModel.SetActive (false);
		}
		// An unowned sight leaves every sight model hidden.
		if (Weapons [wepID]._Sights [sightID].info.myItem.itemPurchased) {
			Weapons [wepID]._Sights [sightID].DisplayModel.SetActive (true);
			Weapons [wepID].My3DObjectUI.HardUpdateDisplay ();
		}
	}
	/// <summary>
	/// Reading .material gives this renderer its own material instance, so changing the texture
	/// does not alter other objects that share the material. The texture is applied only when the
	/// camo is owned.
	/// </summary>
	private void SelectTexture(int wepID,int camoID, Texture texture)
	{
		// Ownership is read from the camo at camoID, so an unowned camo changes nothing and the
		// mesh keeps its last texture.
		if (Weapons [wepID]._Camos [camoID].info.myItem.itemPurchased) {
			// This uses the current weapon, not wepID. Every caller passes
			// PlayerConfigSettings.WeaponID, so the two match.
			Weapons [PlayerConfigSettings.WeaponID].DisplayMesh.GetComponent<MeshRenderer> ().material.mainTexture = texture;
			Weapons [wepID].My3DObjectUI.HardUpdateDisplay ();
		}
	}
	#endregion
	#region Buy System Config
	/// <summary>
	/// Charges the price only when Currency is at least the price, so an exact balance is allowed:
	/// 500 with a price of 500 leaves 0. When the balance is too low, nothing happens.
	/// </summary>
	private void BuyItem(ItemInfo _MyInfo, WeaponModification mod, AttachmentType type)
	{
		// The weapon is captured once, so every later read in this method refers to the weapon
		// current at click time.
		Weapon w= Weapons[PlayerConfigSettings.WeaponID];
		// The current camo is read on every purchase, so CamoID must be in range even when buying
		// a weapon or an attachment.
		Camos c = w._Camos [PlayerConfigSettings.CamoID];
		// The branch is chosen by the item's own type, not by the type argument. Types other than
		// these three do nothing.
		switch (_MyInfo.myItem.itemType) {
		//attachment
		case ItemTypes.Attachment:
			// With Currency 1200 and a price of 750, the purchase goes through and leaves 450.
			// With 700, nothing changes.
			if(PlayerConfigSettings.Currency >= _MyInfo.myItem.itemPrice)
			{
				// The item is marked purchased before the currency is deducted and saved. A
				// failure in between leaves the item owned without a charge.
				_MyInfo.PurchaseItem ();
				// Hides this attachment's Buy and Price and shows Select at once, before CheckAll
				// reruns.
				mod.BuyButton.gameObject.SetActive (false);
				mod.Price.gameObject.SetActive (false);
				mod.SelectButton.gameObject.SetActive (true);
				// Currency is deducted only after PurchaseItem and saved immediately.
				PlayerConfigSettings.Currency -= _MyInfo.myItem.itemPrice;
				SaveLoad.SaveCurrency ();
				// Saving right after purchase makes the new attachment the stored choice for this
				// weapon.
				switch (type)
				{
				case AttachmentType.supressor:
					SaveSupressor ();
					break;
				case AttachmentType.sight:
					SaveSight ();
					break;
				case AttachmentType.scope:
					SaveScope ();
					break;
				}
				// The UI and models are refreshed so the bought attachment appears on the weapon
				// straight away.
				CheckAll ();
				UpdateAll ();
			}
			break;
		//weapon
		case ItemTypes.Weapon:
			// The weapon price check uses the weapon's own item info.
			if(PlayerConfigSettings.Currency >= _MyInfo.myItem.itemPrice)
			{
				_MyInfo.PurchaseItem ();
				// The lock overlay is not touched here. CheckAll below hides it once the weapon
				// reads as purchased within rank.
				w.BuyButton.gameObject.SetActive (false);
				w.Price.gameObject.SetActive (false);
				PlayerConfigSettings.Currency -= _MyInfo.myItem.itemPrice;
				SaveLoad.SaveCurrency ();
				// Re-shows the weapon and refreshes its display now that it is owned.
				SelectWeapon (PlayerConfigSettings.WeaponID);
				CheckAll ();
				UpdateAll ();
				// The weapon's list position is used as its ID for the equip state.
				CheckEquipted (Weapons.IndexOf (w));
			}
			break;
		//camo
		case ItemTypes.Camo:
			// The log lines bracket the purchase, so a missing second line means the balance check
			// failed.
			Debug.Log ("Buy Camo");
			// The price here comes from the current camo entry, while the purchase is recorded on
			// _MyInfo. The two refer to the same item only when the clicked camo is the current
			// one.
			if (PlayerConfigSettings.Currency >= c.info.myItem.itemPrice) {
				_MyInfo.PurchaseItem ();
				// Buy and Price are hidden and Select is shown on the current camo entry, not on
				// the one behind _MyInfo.
				c.BuyButton.gameObject.SetActive (false);
				c.Price.gameObject.SetActive (false);
				c.SelectButton.gameObject.SetActive (true);
				// The deducted amount also comes from the current camo entry.
				PlayerConfigSettings.Currency -= c.info.myItem.itemPrice;
				SaveLoad.SaveCurrency ();
				// The new camo is saved as this weapon's choice and applied to the model straight
				// away.
				SaveCamo ();
				// Applies the new camo to the mesh straight away; SelectTexture does this only if
				// the current camo is purchased.
				SelectTexture (PlayerConfigSettings.WeaponID, PlayerConfigSettings.CamoID, Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].FindCamoTexture ());
				CheckAll ();
				UpdateAll ();
				Debug.Log ("Purchased Camo");
			}
			break;
		}


	}
	#endregion
	#region Full System Config
	/// <summary>
	/// The Check methods only toggle UI. CheckWeapon runs first because it can call CheckEquipted
	/// for an owned weapon.
	/// </summary>
	private void CheckAll()
	{
		CheckWeapon ();
		// Each Check method toggles UI only for the item at its current index; other entries keep
		// whatever state they last had.
		CheckSight ();
		CheckCamo ();
		CheckScope ();
		CheckSupressor ();
	}
	/// <summary>
	/// Re-applies the current attachments and camo to the 3D model. The Select methods skip unowned
	/// items.
	/// </summary>
	private void UpdateAll()
	{
		// Each Select call hides the models of its kind and shows the current one only if owned.
		SelectSupressor (PlayerConfigSettings.WeaponID,PlayerConfigSettings.SupressorID);
		SelectSight (PlayerConfigSettings.WeaponID,PlayerConfigSettings.SightID);
		SelectScope (PlayerConfigSettings.WeaponID,PlayerConfigSettings.ScopeID);
		// The camo is applied last, after the attachments.
		SelectTexture (PlayerConfigSettings.WeaponID,PlayerConfigSettings.CamoID, Weapons [PlayerConfigSettings.WeaponID]._Camos [PlayerConfigSettings.CamoID].FindCamoTexture ());
	}
    //Config Weapon BuyButton
	private void CheckWeapon()
	{
		// There are three outcomes: default weapons show no shop UI, weapons above the player's
		// level show the rank overlay, and the rest show either Buy and Price or the equip
		// buttons.
		if (!Weapons [PlayerConfigSettings.WeaponID].isDefaultItem) {
			// With MyLevel 4 and itemRankRequired 5, this branch runs and the text reads "Rank 5".
			// At level 5 the weapon is within rank.
			if (PlayerConfigSettings.MyLevel < Weapons [PlayerConfigSettings.WeaponID].info.myItem.itemRankRequired) {
				if (Weapons[PlayerConfigSettings.WeaponID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID].RankRequired.SetActive (true);
				}
				if (Weapons [PlayerConfigSettings.WeaponID].RankRequiredText != null)
				{
					// The text is written even if the RankRequired object is missing, as long as
					// the label exists.
					Weapons [PlayerConfigSettings.WeaponID].RankRequiredText.text = "Rank " + Weapons [PlayerConfigSettings.WeaponID].info.myItem.itemRankRequired;
				}
				if (Weapons [PlayerConfigSettings.WeaponID].Price != null)
				{
					Weapons [PlayerConfigSettings.WeaponID].Price.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID].BuyButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID].BuyButton.gameObject.SetActive (false);
				}
			}else
			{

				// Within rank, the rank overlay is hidden and Price is hidden first, then shown
				// again below if the weapon is unowned.
				if (Weapons [PlayerConfigSettings.WeaponID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID].RankRequired.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID].Price != null)
				{
					Weapons [PlayerConfigSettings.WeaponID].Price.gameObject.SetActive (false);
				}

				// A weapon within rank that is not owned shows its price and Buy button over the
				// lock overlay.
				if (!Weapons [PlayerConfigSettings.WeaponID].info.myItem.itemPurchased) {
					// The price label is built as "$" plus the item price, so a price of 750 reads
					// "$750".
					if (Weapons [PlayerConfigSettings.WeaponID].Price != null) {
						Weapons [PlayerConfigSettings.WeaponID].Price.text = "$" + Weapons [PlayerConfigSettings.WeaponID].info.myItem.itemPrice;
						Weapons [PlayerConfigSettings.WeaponID].Price.gameObject.SetActive (true);
					}
					if (Weapons [PlayerConfigSettings.WeaponID].BuyButton != null) {
						Weapons [PlayerConfigSettings.WeaponID].BuyButton.gameObject.SetActive (true);
					}
					// The lock overlay stays visible while Price and Buy sit on top of it.
					if (Weapons [PlayerConfigSettings.WeaponID].LockDisplayItemLocked != null) {
						Weapons [PlayerConfigSettings.WeaponID].LockDisplayItemLocked.gameObject.SetActive (true);
					}
				}else
				{
					// An owned weapon hides the lock, Buy and Price.
					if (Weapons [PlayerConfigSettings.WeaponID].LockDisplayItemLocked != null) {
						Weapons [PlayerConfigSettings.WeaponID].LockDisplayItemLocked.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID].BuyButton != null)
					{
						Weapons [PlayerConfigSettings.WeaponID].BuyButton.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID].Price != null)
					{
						Weapons [PlayerConfigSettings.WeaponID].Price.gameObject.SetActive (false);
					}
					// Only an owned weapon within rank reaches the equip-button refresh.
					CheckEquipted (PlayerConfigSettings.WeaponID);
				}
			}
		}else
		{

			// Default weapons never show Buy, Price or the lock.
			if (Weapons [PlayerConfigSettings.WeaponID].BuyButton != null)
			{
				// Default weapons also skip CheckEquipted here.
				Weapons [PlayerConfigSettings.WeaponID].BuyButton.gameObject.SetActive (false);
			}
			if (Weapons [PlayerConfigSettings.WeaponID].Price != null)
			{
				Weapons [PlayerConfigSettings.WeaponID].Price.gameObject.SetActive (false);
			}
			if (Weapons [PlayerConfigSettings.WeaponID].LockDisplayItemLocked != null) {
				Weapons [PlayerConfigSettings.WeaponID].LockDisplayItemLocked.gameObject.SetActive (false);
			}

		}
	}
    //Config Scope BuyButton
    private void CheckScope()
	{
		// Non-default scopes go through three tests in order: weapon ownership, then rank, then
		// the scope's own ownership.
		if (!Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].isDefaultItem) {
			// This tests the weapon, not the scope. While the weapon is unowned, its non-default
			// scopes show only the lock, whatever their own price or rank.
			if(!Weapons[PlayerConfigSettings.WeaponID].info.myItem.itemPurchased)
			{
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].RankRequired.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].SelectButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].SelectButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].Price != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].Price.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].BuyButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].BuyButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].ItemLocked != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].ItemLocked.gameObject.SetActive (true);
				}
			}
			else if (PlayerConfigSettings.MyLevel < Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].info.myItem.itemRankRequired) {
				// Reached when the weapon is owned but MyLevel is below this scope's
				// itemRankRequired. The rank overlay shows and all shop buttons hide.
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].RankRequired.SetActive (true);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].RankRequiredText != null)
				{
					// With itemRankRequired 8, the label reads "Rank 8".
					Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].RankRequiredText.text = "Rank " + Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].info.myItem.itemRankRequired;
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].SelectButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].SelectButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].Price != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].Price.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].BuyButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].BuyButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].ItemLocked != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].ItemLocked.gameObject.SetActive (false);
				}
			}else
			{
				// Within rank on an owned weapon, the rank overlay, Select and lock are cleared
				// first, and the ownership test below decides what comes back.
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].RankRequired.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].SelectButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].SelectButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].ItemLocked != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].ItemLocked.gameObject.SetActive (false);
				}

				// An unpurchased scope within rank shows its price and Buy button. A purchased one
				// shows only Select.
				if (!Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].info.myItem.itemPurchased) {
					if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].Price != null) {
						Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].Price.text = "$" + Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].info.myItem.itemPrice;
						Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].Price.gameObject.SetActive (true);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].BuyButton != null) {
						Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].BuyButton.gameObject.SetActive (true);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].SelectButton != null) {
						Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].SelectButton.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].ItemLocked != null) {
						Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].ItemLocked.gameObject.SetActive (false);
					}
				}else
				{
					// An owned scope shows Select only, with no price.
					if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].BuyButton != null)
					{
						Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].BuyButton.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].Price != null)
					{
						Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].Price.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].SelectButton != null)
					{
						Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].SelectButton.gameObject.SetActive (true);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].ItemLocked != null)
					{
						Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].ItemLocked.gameObject.SetActive (false);
					}
				}
			}
		}else
		{

			// Default scopes always show Select and never show Buy, Price or the lock.
			if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].BuyButton != null)
			{
				Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].BuyButton.gameObject.SetActive (false);
			}
			if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].Price != null)
			{
				Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].Price.gameObject.SetActive (false);
			}
			if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].SelectButton != null)
			{
				Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].SelectButton.gameObject.SetActive (true);
			}
			if (Weapons [PlayerConfigSettings.WeaponID]._Scope[PlayerConfigSettings.ScopeID].ItemLocked != null) {
				Weapons [PlayerConfigSettings.WeaponID] ._Scope[PlayerConfigSettings.ScopeID].ItemLocked.gameObject.SetActive (false);
			}
		}
	}
	//Config Supressor BuyButton
	private void CheckSupressor()
	{
		// Follows the same three tests as CheckScope: weapon ownership, then this suppressor's
		// rank, then its own ownership.
		if (!Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].isDefaultItem)
		{
			// This tests the weapon's ownership; an unowned weapon shows only the lock on its
			// non-default suppressors.
			if(!Weapons[PlayerConfigSettings.WeaponID].info.myItem.itemPurchased)
			{
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].RankRequired.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].SelectButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].SelectButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].Price != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].Price.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].BuyButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].BuyButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].ItemLocked != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].ItemLocked.gameObject.SetActive (true);
				}
			}
			else if (PlayerConfigSettings.MyLevel < Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].info.myItem.itemRankRequired) {
				// Reached when the weapon is owned but MyLevel is below this suppressor's required
				// rank.
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].RankRequired.SetActive (true);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].RankRequiredText != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].RankRequiredText.text = "Rank " + Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].info.myItem.itemRankRequired;
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].SelectButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].SelectButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].Price != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].Price.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].BuyButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].BuyButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].ItemLocked != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].ItemLocked.gameObject.SetActive (false);
				}
			}else
			{
				// Within rank, the rank overlay, Select and lock are cleared before the ownership
				// test below.
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].RankRequired.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].SelectButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].SelectButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].ItemLocked != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].ItemLocked.gameObject.SetActive (false);
				}

				// An unpurchased suppressor shows "$" plus its price and the Buy button.
				if (!Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].info.myItem.itemPurchased) {
					if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].Price != null) {
						Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].Price.text = "$" + Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].info.myItem.itemPrice;
						Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].Price.gameObject.SetActive (true);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].BuyButton != null) {
						Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].BuyButton.gameObject.SetActive (true);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].SelectButton != null) {
						Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].SelectButton.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].ItemLocked != null) {
						Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].ItemLocked.gameObject.SetActive (false);
					}
				}else
				{
					// An owned suppressor shows only Select.
					if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].BuyButton != null)
					{
						Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].BuyButton.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].Price != null)
					{
						Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].Price.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].SelectButton != null)
					{
						Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].SelectButton.gameObject.SetActive (true);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].ItemLocked != null)
					{
						Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].ItemLocked.gameObject.SetActive (false);
					}
				}
			}
		}
		else
		{
			// Default suppressors always show Select.
			if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].BuyButton != null)
			{
				Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].BuyButton.gameObject.SetActive (false);
			}
			if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].Price != null)
			{
				Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].Price.gameObject.SetActive (false);
			}
			if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].SelectButton != null)
			{
				Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].SelectButton.gameObject.SetActive (true);
			}
			if (Weapons [PlayerConfigSettings.WeaponID]._Supressors[PlayerConfigSettings.SupressorID].ItemLocked != null) {
				Weapons [PlayerConfigSettings.WeaponID] ._Supressors[PlayerConfigSettings.SupressorID].ItemLocked.gameObject.SetActive (false);
			}
		}
	}
	//Config Sight BuyButton
	private void CheckSight()
	{
		// Follows the same three tests as CheckScope: weapon ownership, then this sight's rank,
		// then its own ownership.
		if (!Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].isDefaultItem) {
			// This tests the weapon's ownership; an unowned weapon shows only the lock on its
			// non-default sights.
			if(!Weapons[PlayerConfigSettings.WeaponID].info.myItem.itemPurchased)
			{
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].RankRequired.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].SelectButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].SelectButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].Price != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].Price.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].BuyButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].BuyButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].ItemLocked != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].ItemLocked.gameObject.SetActive (true);
				}
			}
			else if (PlayerConfigSettings.MyLevel < Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].info.myItem.itemRankRequired) {
				// Reached when the weapon is owned but MyLevel is below this sight's required
				// rank.
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].RankRequired.SetActive (true);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].RankRequiredText != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].RankRequiredText.text = "Rank " + Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].info.myItem.itemRankRequired;
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].SelectButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].SelectButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].Price != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].Price.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].BuyButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].BuyButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].ItemLocked != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].ItemLocked.gameObject.SetActive (false);
				}
			}else
			{
				// Within rank, the rank overlay, Select and lock are cleared before the ownership
				// test below.
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].RankRequired.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].SelectButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].SelectButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].ItemLocked != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].ItemLocked.gameObject.SetActive (false);
				}

				// An unpurchased sight shows its price and Buy button, with Select and the lock
				// hidden.
				if (!Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].info.myItem.itemPurchased) {
					if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].Price != null) {
						Weapons [PlayerConfigSettings.WeaponID] ._Sights[PlayerConfigSettings.SightID].Price.text = "$" + Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].info.myItem.itemPrice;
						Weapons [PlayerConfigSettings.WeaponID] ._Sights[PlayerConfigSettings.SightID].Price.gameObject.SetActive (true);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].RankRequired != null) {
						Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].RankRequired.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].BuyButton != null) {
						Weapons [PlayerConfigSettings.WeaponID] ._Sights[PlayerConfigSettings.SightID].BuyButton.gameObject.SetActive (true);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].SelectButton != null) {
						Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].SelectButton.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].ItemLocked != null) {
						Weapons [PlayerConfigSettings.WeaponID] ._Sights[PlayerConfigSettings.SightID].ItemLocked.gameObject.SetActive (false);
					}
				}else
				{
					// An owned sight shows only Select.
					if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].BuyButton != null)
					{
						Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].BuyButton.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].Price != null)
					{
						Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].Price.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].SelectButton != null)
					{
						Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].SelectButton.gameObject.SetActive (true);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].ItemLocked != null)
					{
						Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].ItemLocked.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].RankRequired != null)
					{
						Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].RankRequired.SetActive (false);
					}
				}
			}
		}else
		{
			// Default sights always show Select and hide Buy, Price, the lock and the rank
			// overlay.
			if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].BuyButton != null)
			{
				Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].BuyButton.gameObject.SetActive (false);
			}
			if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].Price != null)
			{
				Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].Price.gameObject.SetActive (false);
			}
			if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].SelectButton != null)
			{
				Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].SelectButton.gameObject.SetActive (true);
			}
			if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].ItemLocked != null) {
				Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].ItemLocked.gameObject.SetActive (false);
			}
			if (Weapons [PlayerConfigSettings.WeaponID]._Sights[PlayerConfigSettings.SightID].RankRequired != null) {
				Weapons [PlayerConfigSettings.WeaponID] ._Sights[PlayerConfigSettings.SightID].RankRequired.SetActive (false);
			}
		}
	}
	//Config Texture BuyButton
	private void CheckCamo()
	{
		// Follows the same three tests as CheckScope: weapon ownership, then this camo's rank,
		// then its own ownership.
		if (!Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].isDefaultItem)
		{
			// This tests the weapon's ownership; an unowned weapon shows only the lock on its
			// non-default camos.
			if(!Weapons[PlayerConfigSettings.WeaponID].info.myItem.itemPurchased)
			{
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].RankRequired.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].SelectButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].SelectButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].Price != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].Price.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].BuyButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].BuyButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].ItemLocked != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].ItemLocked.gameObject.SetActive (true);
				}
			}
			else if (PlayerConfigSettings.MyLevel < Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].info.myItem.itemRankRequired) {
				// Reached when the weapon is owned but MyLevel is below this camo's required rank.
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].RankRequired.SetActive (true);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].RankRequiredText != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].RankRequiredText.text = "Rank " + Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].info.myItem.itemRankRequired;
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].SelectButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].SelectButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].Price != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].Price.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].BuyButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].BuyButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].ItemLocked != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].ItemLocked.gameObject.SetActive (false);
				}
			}else
			{
				// Within rank, the rank overlay, Select and lock are cleared before the ownership
				// test below.
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].RankRequired != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].RankRequired.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].SelectButton != null)
				{
					Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].SelectButton.gameObject.SetActive (false);
				}
				if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].ItemLocked != null)
				{
					Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].ItemLocked.gameObject.SetActive (false);
				}

				// An unpurchased camo shows "$" plus its price and the Buy button that BuyItem's
				// Camo branch answers.
				if (!Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].info.myItem.itemPurchased) {
					if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].Price != null) {
						Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].Price.text = "$" + Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].info.myItem.itemPrice;
						Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].Price.gameObject.SetActive (true);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].BuyButton != null) {
						Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].BuyButton.gameObject.SetActive (true);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].SelectButton != null) {
						Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].SelectButton.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].ItemLocked != null) {
						Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].ItemLocked.gameObject.SetActive (false);
					}
				}else
				{
					// An owned camo shows only Select, which saves it through SaveCamo.
					if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].BuyButton != null)
					{
						Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].BuyButton.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].Price != null)
					{
						Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].Price.gameObject.SetActive (false);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].SelectButton != null)
					{
						Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].SelectButton.gameObject.SetActive (true);
					}
					if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].ItemLocked != null)
					{
						Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].ItemLocked.gameObject.SetActive (false);
					}
				}
			}
		}else
		{
			// Default camos always show Select and never show Buy, Price or the lock.
			if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].BuyButton != null)
			{
				Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].BuyButton.gameObject.SetActive (false);
			}
			if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].Price != null)
			{
				Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].Price.gameObject.SetActive (false);
			}
			if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].SelectButton != null)
			{
				Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].SelectButton.gameObject.SetActive (true);
			}
			if (Weapons [PlayerConfigSettings.WeaponID]._Camos[PlayerConfigSettings.CamoID].ItemLocked != null) {
				Weapons [PlayerConfigSettings.WeaponID] ._Camos[PlayerConfigSettings.CamoID].ItemLocked.gameObject.SetActive (false);
			}
		}
	}
	#endregion
}
