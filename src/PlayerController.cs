/*
 * Moves a player object sideways from keyboard keys or screen touches, shakes it briefly when a
 * Ball-tagged object hits it, and replaces it with a barricade when it dies. Update reads input
 * every frame and shifts x by move while playing the matching walk clip. The playing flag is set
 * in Start and cleared in PlayerDeath, but it gates only the touch path, so keys still move the
 * object during the death animation.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class PlayerController : MonoBehaviour
{
	/// <summary>
	/// World units added to or subtracted from x per frame a key is held, or per touch event. It is
	/// not multiplied by Time.deltaTime, so distance per second follows the frame rate.
	/// </summary>
	public float move;
	public GameObject barricadePrefab;
	public bool playing;
	public virtual void Start()
	{
		playing = true;
		// Each clip named here must exist on the Animation component.
		this.GetComponent<Animation>()["Idle"].speed = 2f;
		this.GetComponent<Animation>()["Rwalk"].speed = 2f;
		this.GetComponent<Animation>()["Lwalk"].speed = 2f;
		this.GetComponent<Animation>()["BallHit"].speed = 2f;
		this.GetComponent<Animation>()["PlayerDeath"].speed = 2f;
	}
	public virtual void Update()
	{
		int index;
		Touch[] touches;
		int touchCount;
		// Both keys are checked independently, so holding a and l together nets zero movement, and
		// Rwalk is the clip left playing.
		if (Input.GetKey("a"))
		{
			this.GetComponent<Animation>().Play("Lwalk");
			float newX = this.transform.position.x - move;
			Vector3 newPosition = this.transform.position;
			newPosition.x = newX;
			this.transform.position = newPosition;
		}
		if (Input.GetKey("l"))
		{
			this.GetComponent<Animation>().Play("Rwalk");
			float newX = this.transform.position.x + move;
			Vector3 newPosition = this.transform.position;
			newPosition.x = newX;
			this.transform.position = newPosition;
		}
		index = 0;
		touches = Input.touches;
		touchCount = touches.Length;
		// Each touch applies its own step, so two touches on the same half move the object twice
		// in one frame.
		for (; index < touchCount; index++)
			if (playing)
			{
				if (touches[index].phase == TouchPhase.Began)
				{
					// Screen.width / 2 is integer division, so a width of 1081 gives 540. A touch
					// at exactly x = 540 fails both tests and does not move the object.
					if (!(touches[index].position.x <= Screen.width / 2))
					{
						this.GetComponent<Animation>().Play("Rwalk");
						float newX = this.transform.position.x + move;
						Vector3 newPosition = this.transform.position;
						newPosition.x = newX;
						this.transform.position = newPosition;
					}
					if (!(touches[index].position.x >= Screen.width / 2))
					{
						this.GetComponent<Animation>().Play("Lwalk");
						float newX = this.transform.position.x - move;
						Vector3 newPosition = this.transform.position;
						newPosition.x = newX;
						this.transform.position = newPosition;
					}
				}
				if (touches[index].phase == TouchPhase.Moved)
				{
					if (!(touches[index].position.x <= Screen.width / 2))
					{
						this.GetComponent<Animation>().Play("Rwalk");
						float newX = this.transform.position.x + move;
						Vector3 newPosition = this.transform.position;
						newPosition.x = newX;
						this.transform.position = newPosition;
					}
					if (!(touches[index].position.x >= Screen.width / 2))
					{
						this.GetComponent<Animation>().Play("Lwalk");
						float newX = this.transform.position.x - move;
						Vector3 newPosition = this.transform.position;
						newPosition.x = newX;
						this.transform.position = newPosition;
					}
				}
				// Only a touch ending returns the object to Idle.
				if (touches[index].phase == TouchPhase.Ended) this.GetComponent<Animation>().Play("Idle");
			}
	}
	/// <summary>
	/// Returning IEnumerator makes Unity run this as a coroutine. The z offsets +0.1, +0.2, +0.2,
	/// -0.2, -0.2 and -0.1 sum to zero, so the object ends at its starting z after about 0.12 s.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter(Collision collisionInfo)
	{
		if (collisionInfo.gameObject.tag == "Ball")
		{
			collisionInfo.gameObject.SendMessage("PlayerHit");
			GameObject.FindWithTag("SoundController").SendMessage("BallHitSE");
			this.GetComponent<Animation>().Play("BallHit");
			float shakeZ = this.transform.position.z + 0.1f;
			Vector3 shakePosition = this.transform.position;
			shakePosition.z = shakeZ;
			this.transform.position = shakePosition;
			yield return new WaitForSeconds(0.02f);
			shakeZ = this.transform.position.z + 0.2f;
			shakePosition = this.transform.position;
			shakePosition.z = shakeZ;
			this.transform.position = shakePosition;
			yield return new WaitForSeconds(0.02f);
			shakeZ = this.transform.position.z + 0.2f;
			shakePosition = this.transform.position;
			shakePosition.z = shakeZ;
			this.transform.position = shakePosition;
			yield return new WaitForSeconds(0.02f);
			shakeZ = this.transform.position.z - 0.2f;
			shakePosition = this.transform.position;
			shakePosition.z = shakeZ;
			this.transform.position = shakePosition;
			yield return new WaitForSeconds(0.02f);
			shakeZ = this.transform.position.z - 0.2f;
			shakePosition = this.transform.position;
			shakePosition.z = shakeZ;
			this.transform.position = shakePosition;
			yield return new WaitForSeconds(0.02f);
			shakeZ = this.transform.position.z - 0.1f;
			shakePosition = this.transform.position;
			shakePosition.z = shakeZ;
			this.transform.position = shakePosition;
			yield return new WaitForSeconds(0.02f);
		}
	}
	public virtual IEnumerator PlayerDeath()
	{
		// Cleared before the half-second wait so touches stop moving the object while the death
		// clip plays.
		playing = false;
		this.GetComponent<Animation>().Play("PlayerDeath");
		yield return new WaitForSeconds(0.5f);
		UnityEngine.Object.Instantiate(barricadePrefab, this.transform.position, this.transform.rotation);
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
