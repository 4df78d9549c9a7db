/*
 * EndResult moves its object to resultPos.
 */
using UnityEngine;

[System.Serializable]
public class Result : UnityEngine.MonoBehaviour
{
	public Vector3 resultPos;
	
	public virtual void EndResult()
	{
		transform.position = resultPos;
	}
	public virtual void Main()
	{
	}
}
