/*
 * Spawns enemies around the generator and counts those alive, refilling the field when the count
 * reaches zero. Start places 15 random normal enemies at once, and Update adds one every 0.5 to 3
 * seconds while the component is enabled. EnemyDeath lowers the count and turns Update on or off
 * against enemyLimit. EnemyReborn places 20 of the EX variants.
 */
using UnityEngine;

[System.Serializable]
public class EnemyGenerator : UnityEngine.MonoBehaviour
{
	public GameObject enemyAprefab;
	public GameObject enemyBprefab;
	public GameObject enemyCprefab;
	public GameObject enemyDprefab;
	public GameObject enemyEprefab;
	public GameObject enemyFprefab;
	
	public GameObject enemyAEXprefab;
	public GameObject enemyBEXprefab;
	public GameObject enemyCEXprefab;
	public GameObject enemyDEXprefab;
	public GameObject enemyEEXprefab;
	public GameObject enemyFEXprefab;
	
	private float timer;
	
	/// <summary>
	/// Count at or above which EnemyDeath switches off the timed spawning.
	/// </summary>
	public int enemyLimit;
	public int enemyNumber;
	
	public virtual void Start(){
		timer = Random.Range(0.5f,3);
		
		enemyNumber = 1;
		while(enemyNumber <= 15){
			// Integer Random.Range excludes its upper bound, so enemyNum is 1 to 6, one per prefab
			// branch.
			var enemyNum = Random.Range(1,7);
			var posx = Random.Range(-4f,4f);
			var rot = Random.Range(0f,360f);
			// Spawn offset from the generator: z within -5..4, and x within -4..4.
			var spawPos = Random.Range(-5f,4f);
			Vector3 v;
			v = transform.position + new Vector3 (posx, 0, spawPos);
            // Turns the generator, and so the spawn, to a random heading of 0 to 360 degrees.
            transform.rotation = Quaternion.AngleAxis(rot, Vector3.up);
			if(enemyNum == 1) Instantiate(enemyAprefab,v,transform.rotation);
			if(enemyNum == 2) Instantiate(enemyBprefab,v,transform.rotation);
			if(enemyNum == 3) Instantiate(enemyCprefab,v,transform.rotation);
			if(enemyNum == 4) Instantiate(enemyDprefab,v,transform.rotation);
			if(enemyNum == 5) Instantiate(enemyEprefab,v,transform.rotation);
			if(enemyNum == 6) Instantiate(enemyFprefab,v,transform.rotation);
			enemyNumber++;
		}
		// The loop leaves enemyNumber at 16, so one is taken off to record the 15 spawned.
		enemyNumber = enemyNumber - 1;
	}
	
	public virtual void Update(){
		timer -= Time.deltaTime;
		if(timer<0){
			var enemyNum = Random.Range(1,7);
			var posx = Random.Range(-4f,4f);
			var rot = Random.Range(0f,360f);
			var spawPos = Random.Range(-5f,4f);
			Vector3 v;
			v = transform.position + new Vector3 (posx, 0, spawPos);
            transform.rotation = Quaternion.AngleAxis(rot, Vector3.up);
			if(enemyNum == 1) Instantiate(enemyAprefab,v,transform.rotation);
			if(enemyNum == 2) Instantiate(enemyBprefab,v,transform.rotation);
			if(enemyNum == 3) Instantiate(enemyCprefab,v,transform.rotation);
			if(enemyNum == 4) Instantiate(enemyDprefab,v,transform.rotation);
			if(enemyNum == 5) Instantiate(enemyEprefab,v,transform.rotation);
			if(enemyNum == 6) Instantiate(enemyFprefab,v,transform.rotation);
			timer = Random.Range(0.5f,3);
			enemyNumber++;
		}
	}
	public virtual void EnemyDeath(){
		enemyNumber--;
		// When the last counted enemy dies, the EnemyGenerator-tagged object respawns a wave, a
		// new ball is spawned, and GameKeeper is sent EXBall.
		if(enemyNumber<=0){
			GameObject.FindWithTag("EnemyGenerator").SendMessage("EnemyReborn");
			GameObject.FindWithTag("BallGenerator").SendMessage("NewBall");
			GameObject.FindWithTag("GameKeeper").SendMessage("EXBall");
		}
		// The limit is checked only here, so Update can push the count past it until the next
		// death; e.g. with limit 10 and a count of 12 after a death, spawning stays off.
		if(enemyNumber<enemyLimit)	enabled = true;
		if(enemyNumber>=enemyLimit)	enabled = false;
	}
	public virtual void EnemyReborn(){
		enemyNumber = 1;
		// Same pattern as Start, but 20 EX enemies with z offset -6..4, leaving the count at 20.
		while(enemyNumber <= 20){
			var enemyNum = Random.Range(1,7);
			var posx = Random.Range(-4f,4f);
			var rot = Random.Range(0f,360f);
			var spawPos = Random.Range(-6f,4f);
			Vector3 v;
			v = transform.position + new Vector3 (posx, 0, spawPos);
            transform.rotation = Quaternion.AngleAxis(rot, Vector3.up);
			if(enemyNum == 1) Instantiate(enemyAEXprefab,v,transform.rotation);
			if(enemyNum == 2) Instantiate(enemyBEXprefab,v,transform.rotation);
			if(enemyNum == 3) Instantiate(enemyCEXprefab,v,transform.rotation);
			if(enemyNum == 4) Instantiate(enemyDEXprefab,v,transform.rotation);
			if(enemyNum == 5) Instantiate(enemyEEXprefab,v,transform.rotation);
			if(enemyNum == 6) Instantiate(enemyFEXprefab,v,transform.rotation);
			enemyNumber++;
		}
		enemyNumber = enemyNumber - 1;
	}
	/// <summary>
	/// Destroys the generator's whole object, which also ends its timed spawning.
	/// </summary>
	public virtual void Annihilation(){
		Destroy(gameObject);
	}
	public virtual void Main()
	{
	}
}
