using UnityEngine;

/// <summary>
/// One map of the host menu: its scene name and the preview shown while it is chosen.
/// </summary>
[System.Serializable]
public class AllMaps
{
    public string mapName;
    public Texture mapPreview;
}
