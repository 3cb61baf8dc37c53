/*
 * Randomizes the object's scale and z rotation every frame, so the effect flickers.
 */
using UnityEngine;

[System.Serializable]
public partial class MuzzleFX : MonoBehaviour
{
	public MuzzleFX()
	{
		scaleParam = 0.5f;
		scaleVector = Vector3.one;
		rotationSpeed = 0.5f;
	}
	
	public virtual void  Update()
	{
		// With scaleParam 0.5, the scale ranges from 0.5 to 1.5 times scaleVector.
		transform.localScale = scaleVector * Random.Range(scaleParam, scaleParam * 3);
		Vector3 angles = transform.localEulerAngles;
		angles.z =  Random.Range(0f, 90f * rotationSpeed);
		transform.localEulerAngles =  angles;
	}
}
