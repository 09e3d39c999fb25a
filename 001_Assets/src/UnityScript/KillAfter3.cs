/*
 * Destroys its object AliveTime seconds after Start, three by default; Start runs as a coroutine
 * because it returns IEnumerator.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class KillAfter3 : MonoBehaviour
{
	public int AliveTime;
	public KillAfter3()
	{
		AliveTime = 3;
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(AliveTime);
		KillSelf();
	}

	public virtual void KillSelf()
	{
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
