/*
 * Asset that pairs a requested and a selected index with a camo database; CamoReset sets both
 * indexes to 0.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewItem", menuName = "Create New Settings Item")]
public class Settings : ScriptableObject
{
    public int _RequestedIndex;
    public int SelectedIndex;
    public ItemManagerCamo SelectedDatabase;
}
