/*
 * Spawns a ball and an effect at the generator's own position and rotation, then has the
 * SoundController-tagged object play ExBall.
 */
using UnityEngine;

[System.Serializable]
public class BallGenerator : UnityEngine.MonoBehaviour
{
	public GameObject ballprefab;
	public GameObject exballEFFprefab;
	
	public virtual void NewBall()
	{
		Instantiate(ballprefab,transform.position,transform.rotation);
		Instantiate(exballEFFprefab,transform.position,transform.rotation);
		GameObject.FindWithTag("SoundController").SendMessage("ExBall");
		
	}
	public virtual void Main()
	{
	}
}
