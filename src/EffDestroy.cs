/*
 * Destroys its own object two seconds after it starts, waiting inside a coroutine Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EffDestroy : UnityEngine.MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
	}
	public virtual void Main()
	{
	}
}
