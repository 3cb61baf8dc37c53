/*
 * Serializable settings for a transform chain running from firstTransform to lastTransform, plus
 * internal fields for angles, reference directions, chain length and stored rotations, which this
 * class never sets.
 */
using System;
using UnityEngine;

[Serializable]
public class BendingSegment
{
	public float bendingMultiplier = 0.6f;

	public float maxAngleDifference = 30f;

	public float maxBendingAngle = 80f;

	public float responsiveness = 5f;

	public Transform firstTransform;

	public Transform lastTransform;

	public float thresholdAngleDifference;

	internal float angleH;

	internal float angleV;

	internal Vector3 dirUp;

	internal Vector3 referenceLookDir;

	internal Vector3 referenceUpDir;

	internal int chainLength;

	internal Quaternion[] origRotations;
}
