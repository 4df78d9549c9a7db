/*
 * Drives a ball's Rigidbody with a random sideways launch at start, a steady pull toward negative
 * z each frame, and impulses on request. Hitting an Enemy-tagged object sends that object
 * EnemyDeath and has the SoundController-tagged object play a sound.
 */
using UnityEngine;

[System.Serializable]
public class BallController : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
		Vector3 v = transform.position;
		// Every component is overwritten, so the launch impulse is x in -10..10, y 0 and z 15,
		// whatever the position.
		v.x = Random.Range(-10f,10f);
		v.y = 0;
		v.z = 15f;
		GetComponent<Rigidbody>().AddForce(v,ForceMode.Impulse);
	}

	public virtual void Update()
	{
		Vector3 v = transform.position;
		v.x = 0;
		v.y = 0;
		v.z = -5f;
		GetComponent<Rigidbody>().AddForce(v,ForceMode.Acceleration);
	}

	public virtual void BallHit()
	{
		GetComponent<Rigidbody>().AddForce(Vector3.up * 5f,ForceMode.Impulse);
	}

	public virtual void PlayerHit()
	{
		Vector3 v = transform.position;
		v.x = 0;
		v.y = 0;
		v.z = 5f;
		GetComponent<Rigidbody>().AddForce(v,ForceMode.Impulse);
    }

	public virtual void BallDestroy()
	{
		Destroy(gameObject);
	}
	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		if(collisionInfo.gameObject.tag == "Enemy"){
			collisionInfo.gameObject.SendMessage("EnemyDeath");
			GameObject.FindWithTag("SoundController").SendMessage("Zmaaash");
		}
	}
	public virtual void Main()
	{
	}
}
