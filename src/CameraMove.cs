/*
 * Shakes the object by jumping its x and z to random values every 0.02 seconds, then sets x and z
 * back to 0 while keeping y.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraMove : UnityEngine.MonoBehaviour
{
	public int camPos = 0;
	public float posRange = 0.0f;
	
	public virtual IEnumerator CamPosMove()
	{
		camPos = 1 ;
		Vector3 pos;
		while(camPos <= 15){
			    pos = transform.position;
			    // x is drawn from -posRange..posRange, so the shake is centred on 0 and not on the
			    // old position.
			    transform.position = pos = new Vector3(Random.Range(-posRange,posRange),pos.y,pos.z);
				transform.position = pos = new Vector3(pos.x,pos.y,Random.Range(-posRange,posRange));
			    yield return new WaitForSeconds(0.02f);
				// posRange shrinks by 0.05 after each of the 15 steps; e.g. starting at 1 it ends
				// at 0.25.
				posRange -= 0.05f;
			camPos++;
			
		}
		pos = transform.position;
		transform.position = pos = new Vector3(0,pos.y,pos.z);
		transform.position = pos = new Vector3(pos.x,pos.y,0);

	}
	
	public virtual IEnumerator CamPosMoveSmall()
	{
		camPos = 1 ;
		Vector3 pos;
		// Five steps with fixed ranges, x ±0.05 and z ±0.1, so posRange has no effect on this
		// shake.
		while(camPos <= 5){
			    pos = transform.position;
			    transform.position = pos = new Vector3(Random.Range(-0.05f,0.05f),pos.y,pos.z);
				transform.position = pos = new Vector3(pos.x,pos.y,Random.Range(-0.1f,0.1f));
			    yield return new WaitForSeconds(0.02f);
				posRange -= 0.05f;
			camPos++;
			
		}
		pos = transform.position;
		transform.position = pos = new Vector3(0,pos.y,pos.z);
		transform.position = pos = new Vector3(pos.x,pos.y,0);

	}
	public virtual void Main()
	{
	}
}
