/*
 * Serializable data holders describing a weapon shop and loadout screen, with no behaviour except
 * one texture lookup. Each Weapon bundles its display objects, separate option lists for
 * suppressors, scopes, sights and camos, and the UI controls for buying, rank locking and
 * equipping. Attachments and camos carry the same unlock controls per option.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UI.ThreeDimensional;

[System.Serializable]
public class Weapon // Remember to add [System.Serializable] before each class declaration. 
{
	[Header("Attackments")]
	[Header("DONT MODIFY THIS ONLY (ATTACHMENT TYPE & DISPLAY MODEL")]
	public WeaponModification WeaponImage;

	public string WeaponName = "Default";
	[Header("MODIFY ALL THE REMAINING")]
	public GameObject DisplayWeapon;
	public GameObject DisplayMesh;

	/// <summary>
	/// The lists are created at construction, so a fresh Weapon starts with empty lists rather than
	/// null ones.
	/// </summary>
	public List<WeaponModification> _Supressors = new List<WeaponModification>() ;
	public List<WeaponModification> _Scope = new List<WeaponModification>();
	public List<WeaponModification> _Sights = new List<WeaponModification>();
	public List<Camos> _Camos = new List<Camos>(); 

	[Header("UI Unlocking")]
	public FlexyAssetEditor.ItemInfo info;
	public Button BuyButton;
	public GameObject RankRequired;
	public Text RankRequiredText;
	public GameObject ItemLocked;
	public GameObject LockDisplayItemLocked;


	public Text Price;
	public bool isDefaultItem;

	[Header("Equipting")]
	public Button EquiptBtn;
	public Button UnEquipBtn; 
	public bool isEquitped; 

	[Header("Weapon ID")]
	public int _WeaponGameID; 
	public GunSelection _WeaponDB; 

	[Header("HardCode")]
	public UIObject3D My3DObjectUI; 

}

/// <summary>
/// Has the same unlock fields as WeaponModification, but no texture or display model of its own.
/// </summary>
[System.Serializable]
public class Camos
{
	
	[Header("UI Unlocking")]
	public FlexyAssetEditor.ItemInfo info;
	public Button BuyButton;
	public Button SelectButton;

	public GameObject RankRequired; 
	public Text RankRequiredText; 
	public GameObject ItemLocked; 

	public Text Price;
	public bool isDefaultItem;

	/// <summary>
	/// Reads the camo texture from the item info rather than from a field on this class.
	/// </summary>
	public Texture FindCamoTexture(){
		return info.myItem.ItemCamo;
	}
}

/// <summary>
/// Serves both as the weapon's own image entry and as each suppressor, scope and sight option.
/// </summary>
[System.Serializable]
public class WeaponModification
{
	public Texture AttachmentTexture;
	public GameObject DisplayModel;

	[Header("UI Unlocking")]
	public FlexyAssetEditor.ItemInfo info;
	public Button BuyButton;
	public Button SelectButton;

	public GameObject RankRequired; 
	public Text RankRequiredText; 
	public GameObject ItemLocked; 

	public Text Price;
	public bool isDefaultItem;
}
