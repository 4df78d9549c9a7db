using UnityEngine;

[System.Serializable]
public class BallOut : UnityEngine.MonoBehaviour
{
	// The line behind the player: a ball that reaches it is lost.
	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		if(collisionInfo.gameObject.tag == "Ball"){
			collisionInfo.gameObject.SendMessage("BallDestroy");
			GameObject.FindWithTag("GameKeeper").SendMessage("BallLost");
		}
	}
	public virtual void Main()
	{
	}
}
