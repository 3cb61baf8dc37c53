/*
 * Destroys its GameObject timeOut seconds after Awake. If detachChildren is set, it first detaches
 * the children so they survive.
 */
using UnityEngine;

[System.Serializable]
public partial class TimedObjectDestructor : MonoBehaviour
{
	public TimedObjectDestructor()
	{
		timeOut = 1f;
	}
	
	public virtual void  Awake()
	{
		Invoke("DestroyNow", timeOut);
	}

	public virtual void  DestroyNow()
	{
		if (detachChildren) 
		{
			transform.DetachChildren();
		}
		DestroyObject(gameObject);
	}
}
