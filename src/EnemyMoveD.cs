/*
 * Drives a wandering enemy: Start plays a birth animation, then switches to walking after two
 * seconds, while Update jitters the rigidbody sideways each frame and turns the model toward its
 * movement. EnemyDeath and EndDestroy both spawn blood, play the death animation, notify tagged
 * objects by message and destroy the enemy after 0.2 seconds; only EnemyDeath guards against
 * repeats and informs the ball and generator.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyMoveD : MonoBehaviour {
	public GameObject bloodPrefab;
	Vector3 prev;
	bool dying;

	public virtual IEnumerator Start() {
		// Each enemy walks at its own speed, between 1 and 2.5 times normal.
		GetComponent<Animation>()["Walk"].speed = Random.Range(1.0f, 2.5f);
		prev = transform.position;
		GetComponent<Animation>().Play("Born");
		yield return new WaitForSeconds(2.0f);
		GetComponent<Animation>().Play("Walk");
	}

	public virtual void Update() {
		Vector3 forceVec = transform.position;
		// A random horizontal impulse. Y is zeroed so the jitter never pushes vertically, and it is
		// applied every frame.
		forceVec.z = Random.Range(-0.2f, 0.2f);
		forceVec.x = Random.Range(-0.6f, 0.6f);
		forceVec.y = 0;
		GetComponent<Rigidbody>().AddForce(forceVec, ForceMode.VelocityChange);
		// Displacement since last frame, not per second; movement under 0.02 units keeps the
		// current facing so tiny drift doesn't spin the model.
		Vector3 velocity = transform.position - prev;
		if (velocity.magnitude > 0.02f) {
			transform.rotation = Quaternion.LookRotation(velocity);
		}
		prev = transform.position;
		forceVec.z = 0;
		forceVec.x = 0;
	}

	public virtual IEnumerator EnemyDeath() {
		// A second call exits at once, so score and generator messages fire once per enemy.
		if (dying) yield break;
		dying = true;
		Vector3 pos = transform.position;
		pos.y = 0.6f;
		transform.position = pos;
		Instantiate(bloodPrefab, transform.position, transform.rotation);
		GameObject.FindWithTag("Ball").SendMessage("BallHit");
		GetComponent<Animation>().Play("Death");
		yield return new WaitForSeconds(0.2f);
		GameObject.FindWithTag("EnemyGenerator").SendMessage("EnemyDeath");
		GameObject.FindWithTag("OnesPlace").SendMessage("OnesScore");
		Destroy(gameObject);
	}

	public virtual IEnumerator EndDestroy() {
		GameObject.FindWithTag("SoundController").SendMessage("Zmaaash");
		Vector3 pos = transform.position;
		pos.y = 0.6f;
		transform.position = pos;
		Instantiate(bloodPrefab, transform.position, transform.rotation);
		GetComponent<Animation>().Play("Death");
		yield return new WaitForSeconds(0.2f);
		GameObject.FindWithTag("OnesPlace").SendMessage("OnesScore");
		Destroy(gameObject);
	}

	public virtual void Main (){}
}
