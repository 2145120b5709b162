using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Play-with-slime scene: the children's hands, eyes and lips that ColliderScr and Drag change, and
/// the buttons that play each child's hands animation.
/// </summary>
public class PlayWithSlime : MonoBehaviour
{
	public GameObject GirlDownHands, GirlUpHands, BoyDownHands, BoyUpHands;
	public GameObject girlleftup1, girlrightup2, GirlLips, boyleftup1, boyrightup2, BoyLips;
	public Sprite g_leftclose, g_rightclose, b_leftclose, b_rightclose;
	public Sprite[] g_exp, b_exp;

	public void GirlHands()
	{
		PlayHands("GirlBtn", "hands");
	}

	public void BoyHands()
	{
		PlayHands("BoyBtn", "hands2");
	}

	// The button stays off while its animation plays; AnimationEvent turns it on at the end.
	void PlayHands(string button, string hands)
	{
		GameObject.Find(button).GetComponent<tk2dButton>().enabled = false;
		GameObject.Find(hands).GetComponent<Animator>().enabled = true;
	}

	public void next()
	{
		SceneManager.LoadScene(10);
	}

	public void back()
	{
		SceneManager.LoadScene(8);
	}
}
