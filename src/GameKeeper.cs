/*
 * Tracks the remaining balls and, when they run out, spawns the end bonus and messages the tagged
 * objects that end the game. It also starts z gravity at zero and lowers it by 0.2 every 30
 * seconds.
 */
using UnityEngine;

[System.Serializable]
public class GameKeeper : MonoBehaviour
{
		public int restBall;
		public float gravityTimer;
		public GameObject endBonusPrefab;

		public virtual void Start ()
		{
				int lossOfGravity = 0;
				var vec = Physics.gravity;
				vec.z = lossOfGravity;
				Physics.gravity = vec;
				gravityTimer = 30;
		}

		public virtual void EXBall ()
		{
				restBall++;
		}

		public virtual void BallLost ()
		{
				restBall--;
				// Every call that leaves restBall at zero or below sends the whole end sequence
				// again.
				if (restBall <= 0) {
						Instantiate(endBonusPrefab,transform.position,transform.rotation);
						GameObject.FindWithTag("EnemyGenerator").SendMessage("Annihilation");
						GameObject.FindWithTag("Player").SendMessage("PlayerDeath");
						GameObject.FindWithTag("Result").SendMessage("EndResult");
						GameObject.FindWithTag("CameraDM").SendMessage("CamPosMove");
						GameObject.FindWithTag("SoundController").SendMessage("SoundControllerMin");
						GameObject.FindWithTag("SoundControllerMax").SendMessage("SoundControllerMax");
						GameObject.FindWithTag("OnesPlace").SendMessage("EndResult");
						GameObject.FindWithTag("TensPlace").SendMessage("EndResult");
						GameObject.FindWithTag("HundredsPlace").SendMessage("EndResult");
						GameObject.FindWithTag("HighScore").SendMessage("HighScoreLoadSave");
				}
		}

		public virtual void Update ()
		{
				gravityTimer = gravityTimer - Time.deltaTime;
				if (gravityTimer < 0) {
						float gravityZ = Physics.gravity.z - 0.2f;
		
						var gravity = Physics.gravity;
						gravity.z = gravityZ;
						Physics.gravity = gravity;

		
						// Starting from 0, fifty 30-second steps reach -10, after which z is reset
						// to -5 and the pull builds up again from there.
						if (Physics.gravity.z <= -10) {
								float gravityZminus = -5;
								var gravityMinus = Physics.gravity;
								gravityMinus.z = gravityZminus;
								Physics.gravity = gravityMinus;
						}
						gravityTimer = 30;
				}
		}
}
