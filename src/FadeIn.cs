/*
 * Moves the object up by fadeInfadeOutY each frame while it is at or below height 6, and loads the
 * main scene once it reaches 6; fadeIn switches this on.
 */
using UnityEngine;

[System.Serializable]
public class FadeIn : MonoBehaviour
{
		public float fadeInfadeOutY;

		public virtual void fadeIn ()
		{
				this.enabled = true;
		}

		public virtual void Update ()
		{
				if (transform.position.y <= 6){
						float pos = transform.position.y + fadeInfadeOutY;
						var vec = transform.position;
						vec.y = pos;
						transform.position = vec;
				}
				if (transform.position.y >= 6){
						Application.LoadLevel("main");
				}
		}

		public virtual void Main ()
		{
				this.enabled = false;
		}
}
