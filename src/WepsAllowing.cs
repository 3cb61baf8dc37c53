/*
 * Serializable pair of a weapon name and a weapon tag.
 */
using UnityEngine;

[System.Serializable]
public class WepsAllowing
{
    public string WepName;
    public string WepTag;
}
