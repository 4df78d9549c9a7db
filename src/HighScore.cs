/*
 * Shows the higher of the saved high score and the current score from OnesPlace, and saves the
 * current score when it is higher.
 */
using UnityEngine;

[System.Serializable]
public class HighScore : UnityEngine.MonoBehaviour
{
	public virtual void HighScoreLoadSave()
	{
		var highScore = PlayerPrefs.GetInt("HighScore");
		var score = GameObject.FindWithTag("OnesPlace").GetComponent<OnesPlace>().score;
		if(score > highScore){
			highScore = score;
			PlayerPrefs.SetInt("HighScore",highScore);
		}
		GetComponent<TextMesh>().text = highScore.ToString();
	}
	public virtual void Main()
	{
	}
}
