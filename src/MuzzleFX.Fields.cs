using UnityEngine;

// The other half carries [System.Serializable]; C# allows the attribute only once.
public partial class MuzzleFX : MonoBehaviour
{
	// Smallest random scale factor; the largest is three times it.
	public float scaleParam;
	// The scale the random factor multiplies.
	public Vector3 scaleVector;
	// Fraction of 90 degrees the random z angle may reach.
	public float rotationSpeed;
}
