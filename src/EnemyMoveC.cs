/*
 * Moves an enemy with random velocity kicks and faces it along its motion. Start plays Born for
 * two seconds, then Walk at a random speed. EnemyDeath bounces the ball, then after 0.2 seconds
 * reports to the generator and the score and removes the object. EndDestroy skips the ball and
 * generator messages.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyMoveC : UnityEngine.MonoBehaviour
{
	public GameObject bloodPrefab;
	private Vector3 prev;
	private bool dying;
	
	public virtual IEnumerator Start()
	{
		GetComponent<Animation>()["Walk"].speed = Random.Range(1f,2.5f);
		prev = transform.position;
		GetComponent<Animation>().Play("Born");
		yield return new WaitForSeconds(2);
		GetComponent<Animation>().Play("Walk");
	}
	
	public virtual void Update()
	{
		var forwardx = transform.position;
		forwardx.z = Random.Range(-0.3f,0.3f);
		forwardx.x = Random.Range(-0.3f,0.3f);
		forwardx.y = 0;
		// Only the random x and z are kept, so each frame changes velocity by up to 0.3 in each,
		// wherever the enemy stands.
		GetComponent<Rigidbody>().AddForce(forwardx,ForceMode.VelocityChange);
		var sa = transform.position - prev;
		// The enemy turns only after moving more than 0.02 units since the last frame, since a
		// near-zero vector gives LookRotation no direction.
		if(sa.magnitude > 0.02f)
			transform.rotation = Quaternion.LookRotation(sa);
		
		prev = transform.position;
		forwardx.z = 0;
		forwardx.x = 0;
	}
	
	public virtual IEnumerator EnemyDeath()
	{
		// A second EnemyDeath during the 0.2 second wait returns at once, so the generator's count
		// drops only once per enemy.
		if(dying) yield break;
		dying = true;
		var pos = transform.position;
		pos.y = 0.6f;
		transform.position = pos;
		Instantiate(bloodPrefab,transform.position,transform.rotation);
		GameObject.FindWithTag("Ball").SendMessage("BallHit");
		GetComponent<Animation>().Play("Death");
		yield return new WaitForSeconds(0.2f);
		GameObject.FindWithTag("EnemyGenerator").SendMessage("EnemyDeath");
		GameObject.FindWithTag("OnesPlace").SendMessage("OnesScore");
		Destroy(gameObject);
	}
	
	public virtual IEnumerator EndDestroy()
	{
		GameObject.FindWithTag("SoundController").SendMessage("Zmaaash");
		var pos = transform.position;
		pos.y = 0.6f;
		transform.position = pos;
		Instantiate(bloodPrefab,transform.position,transform.rotation);
		GetComponent<Animation>().Play("Death");
		yield return new WaitForSeconds(0.2f);
		GameObject.FindWithTag("OnesPlace").SendMessage("OnesScore");
		Destroy(gameObject);
	}
	public virtual void Main()
	{
	}
}
