/*
 * Loads the scene named title as soon as this component starts.
 */
using UnityEngine;

[System.Serializable]
public class CiController : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
		Application.LoadLevel("title");
	}
	public virtual void Main()
	{
	}
}
