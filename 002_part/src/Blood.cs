using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class Blood : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Nothing in this class starts this coroutine; some other caller has to.
    /// </summary>
    public virtual IEnumerator BloodEFF()
    {
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
	public virtual void Main()
	{
	}
}
