/*
 * Adds one to the score for each OnesScore call and shows its ones, tens and hundreds digits; a
 * score of 1234 shows 2, 3, 4.
 */
using UnityEngine;

[System.Serializable]
public class OnesPlace : UnityEngine.MonoBehaviour
{
	public int score;
	
	public virtual void OnesScore()
	{
		score++;
		GetComponent<TextMesh>().text = (score % 10).ToString();
		GameObject.FindWithTag("TensPlace").GetComponent<TextMesh>().text = (score / 10 % 10).ToString();
		GameObject.FindWithTag("HundredsPlace").GetComponent<TextMesh>().text = (score / 100 % 10).ToString();
	}
	public virtual void Main()
	{
	}
}
