/*
 * Asset keeping the equipped weapon IDs: EquiptWeapon adds an ID only when absent and
 * UnequiptWeapon removes it only when present, so these calls never create duplicates.
 */
using UnityEngine;
using System.Collections.Generic;
[CreateAssetMenu(fileName = "GunManager", menuName = "MideNo/Create Gun Manager")]
public class GunSelection : ScriptableObject
{
    public List<int> EquipWeaponIDs = new List<int>();

    public void EquiptWeapon(int id)
    {
        if (!EquipWeaponIDs.Contains(id))
        {
            EquipWeaponIDs.Add(id);
        }
    }
    public void UnequiptWeapon(int id)
    {
        if (EquipWeaponIDs.Contains(id))
        {
            EquipWeaponIDs.Remove(id);
        }
    }
}
