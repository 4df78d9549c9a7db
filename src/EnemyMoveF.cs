/*
 * Animates and moves one enemy: after a two-second birth animation it walks, gets a random
 * velocity kick every frame and faces the direction it moved since the last frame, stored in prev.
 * EnemyDeath and EndDestroy both spawn blood, play the death animation and destroy the enemy 0.2
 * seconds later, adding a score point.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyMoveF : MonoBehaviour
{
		public GameObject bloodPrefab;
		private Vector3 prev;
		private bool dying;

		public virtual IEnumerator Start ()
		{
				GetComponent<Animation>()["Walk"].speed = Random.Range(1f, 2.5f);

				prev = transform.position;

				GetComponent<Animation>().Play("Born");

				yield return new WaitForSeconds(2f);

				GetComponent<Animation>().Play("Walk");
		}

		public virtual void Update ()
		{
				var forceVec = transform.position;

				// Only x and z come from random ranges; z is drawn from -0.3 to 0.2, so on average
				// the push is toward negative z.
				forceVec.z = Random.Range(-0.3f, 0.2f);
				forceVec.x = Random.Range(-0.2f, 0.2f);
				forceVec.y = 0;
				GetComponent<Rigidbody>().AddForce(forceVec, ForceMode.VelocityChange);


				// if enemy walking 
				var vDelta = gameObject.transform.position - prev;
				// Skipping tiny moves keeps the facing steady and avoids LookRotation on a
				// near-zero vector.
				if (vDelta.magnitude > 0.02f) {
						// direction vector of enmy
						gameObject.transform.rotation = Quaternion.LookRotation(vDelta);
				}

				// エネミーの位置のバックアップを作成
				prev = gameObject.transform.position;

				forceVec.z = 0;
				forceVec.x = 0;
		}

		public virtual IEnumerator EnemyDeath ()
		{
				// The dying flag makes repeat calls return at once, so one enemy is scored and
				// reported only once.
				if (dying) yield break;
				dying = true;
				float enemyBodyTop = 0.6f;
				var pos = transform.position;
				pos.y = enemyBodyTop;

				transform.position = pos;
				Instantiate(bloodPrefab,transform.position,transform.rotation);
				GameObject.FindWithTag("Ball").SendMessage("BallHit");

				GetComponent<Animation>().Play("Death");

				yield return new WaitForSeconds(0.2f);

				GameObject.FindWithTag("EnemyGenerator").SendMessage("EnemyDeath");

				GameObject.FindWithTag("OnesPlace").SendMessage("OnesScore");
				Destroy(gameObject);
		}

		public virtual IEnumerator EndDestroy ()
		{
				GameObject.FindWithTag("SoundController").SendMessage("Zmaaash");

				float enemyBodyTop = 0.6f;
				var pos = transform.position;
				pos.y = enemyBodyTop;

				transform.position = pos;
				Instantiate(bloodPrefab,transform.position,transform.rotation);
				GetComponent<Animation>().Play("Death");
				yield return new WaitForSeconds(0.2f);
				GameObject.FindWithTag("OnesPlace").SendMessage("OnesScore");
				Destroy(gameObject);
		}
}
