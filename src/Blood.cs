/*
 * Removes its object two seconds after it starts, because Start runs the BloodEFF wait-and-destroy
 * routine.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class Blood : UnityEngine.MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        return BloodEFF();
    }

    public virtual IEnumerator BloodEFF()
    {
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
	public virtual void Main()
	{
	}
}
