using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types dialogue line printLineNo into this object's Text, a letter at a time; when the line is
/// typed out, FireScr's NextText stops the speaker and moves the dialogue on.
/// </summary>
public class PlayingText : MonoBehaviour
{
	public static int printLineNo;
	public string[] lines;
	public float letterTime = 0.05f;
	public FireScr fire;

	void OnEnable()
	{
		// The counter is static, so the dialogue starts again from line 0 whenever it is shown.
		printLineNo = 0;
		type();
	}

	public void type()
	{
		StartCoroutine(TypeLine());
	}

	IEnumerator TypeLine()
	{
		foreach (char letter in lines[printLineNo])
		{
			GetComponent<Text>().text += letter;
			yield return new WaitForSeconds(letterTime);
		}
		fire.StartCoroutine("NextText");
	}
}
