/// <summary>
/// Serializable record wrapping a single weapon ID, set by the constructor.
/// </summary>
[System.Serializable]
public class WeaponSave
{
    public int WeaponID;
    public WeaponSave(int id)
    {
        WeaponID = id;
    }
}
