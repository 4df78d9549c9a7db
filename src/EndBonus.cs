/*
 * Slides the object along z from posz toward posLimit and, on contact, sends EndDestroy to
 * Enemy-tagged objects and plays a crash sound.
 */
using UnityEngine;

[System.Serializable]
public class EndBonus : UnityEngine.MonoBehaviour
{
	public float posz;
	public float posLimit;
	
	public virtual void Start()
	{
		var pos = transform.position;
		transform.position = new Vector3(pos.x,pos.y,posz);
	}
	
	public virtual void Update()
	{
		// Steps 0.2 per frame, not per second; e.g. from 0 with limit 0.5 it moves three times and
		// stops at 0.6.
		if(posz<=posLimit){
			posz+=0.2f;
		var pos = transform.position;
		transform.position = new Vector3(pos.x,pos.y,posz);
			}
	}
	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		if(collisionInfo.gameObject.tag == "Enemy"){
			collisionInfo.gameObject.SendMessage("EndDestroy");
			GameObject.FindWithTag("SoundController").SendMessage("Zmaaash");
		}
	}
	public virtual void Main()
	{
	}
}
