using UnityEngine;

[System.Serializable]
public class SoundController : UnityEngine.MonoBehaviour
{
	public AudioClip zmaaashSE;
	public AudioClip exBallSE;
	public AudioClip ballHitSE;
	
	public virtual void Zmaaash()
	{
		GetComponent<AudioSource>().PlayOneShot(zmaaashSE);
	}
	
	public virtual void ExBall()
	{
		GetComponent<AudioSource>().PlayOneShot(exBallSE);
	}
	
	public virtual void BallHitSE()
	{
		GetComponent<AudioSource>().PlayOneShot(ballHitSE);
	}
	
	// At game over the game's music goes silent and the end music, waiting at 0, comes up.
	public virtual void SoundControllerMin()
	{
		GetComponent<AudioSource>().volume = 0;
	}
	
	public virtual void SoundControllerMax()
	{
		GetComponent<AudioSource>().volume = 1;
	}
	public virtual void Main()
	{
	}
}
