using UnityEngine;

/// <summary>
/// The one game master; starting the level sends the intro text back up.
/// </summary>
public class GameMasterScript : MonoBehaviour
{
	public static GameMasterScript _GM;
	public StartTextRunner startText;

	void Awake()
	{
		_GM = this;
	}

	public void StartLevel()
	{
		startText.MoveBackUp();
	}
}
