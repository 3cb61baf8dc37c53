using UnityEngine;

// The other half carries [System.Serializable]; C# allows the attribute only once.
public partial class TimedObjectDestructor : MonoBehaviour
{
	// Seconds from Awake until the object is destroyed.
	public float timeOut;
	// When set, the children are detached first and survive.
	public bool detachChildren;
}
