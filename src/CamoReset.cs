/*
 * When Reset is ticked at scene start, this relocks every listed camo and sets both the requested
 * and selected index of every listed settings asset back to 0, returning camo progress to its
 * starting state.
 */
using System.Collections.Generic;
using UnityEngine;

public class CamoReset : MonoBehaviour
{
    [Header("Tick > Load > Stop > Untick")]
    public bool Reset;
    public List<ItemManagerCamo> AllCamos = new List<ItemManagerCamo>();
    public List<Settings> AllCamoSettings = new List<Settings>();
    void Start()
    {
        if (Reset == false)
        {
            return;
        }
        for (int i = 0; i < AllCamos.Count; i++)
        {
            AllCamos[i].isLocked = true;
        }
        for (int i = 0; i < AllCamoSettings.Count; i++)
        {
            AllCamoSettings[i]._RequestedIndex = 0;
            AllCamoSettings[i].SelectedIndex = 0;
        }
    }
}
