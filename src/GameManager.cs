using UnityEngine;

/// <summary>
/// State shared by every scene: counters, flags and the dragged item's start position. Each scene
/// sets what it uses when it starts.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public bool Close;
	public int ctr, ctr2, ct;
	public bool flag, flg, flg2, mybool;
	public Vector3 is_old_position;
}
