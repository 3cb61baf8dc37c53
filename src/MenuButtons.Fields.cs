using UnityEngine;

// The other half carries [System.Serializable]; C# allows the attribute only once.
public partial class MenuButtons : MonoBehaviour
{
	// When set, every handler quits the game instead of doing its own action.
	public bool isQuit;
}
