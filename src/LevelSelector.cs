/*
 * Holds the chosen level number, the level count and the completion and free-mode flags in one
 * object that survives scene loads and is reached through Instance.
 */
using UnityEngine;

public class LevelSelector : MonoBehaviour
{
	private static LevelSelector _instance;

	public static LevelSelector Instance
	{
		get { return _instance; }
	}

	public int numberLevel;
	public int countLevels;
	public bool isAllComplete;

	public bool IsFreeMode
	{
		get
		{ return isFreeMode; }
		set { isFreeMode = value; }
	}

	public bool isFreeMode;


	void Awake()
	{
		// The first instance claims Instance and persists across loads; any later copy, such as
		// one in a reloaded scene, destroys itself.
		if (_instance == null)
		{
			_instance = this;
		}

		if (_instance != this)
		{
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
		}
	}

	public void NextLevel()
	{
		numberLevel++;
		if (numberLevel >= countLevels)
		{
			isAllComplete = true;
		}
	}

	public bool IsAllComplete()
	{
		if (numberLevel == countLevels - 1 || isAllComplete)
		{
			return true;
		}

		return false;
	}

	public bool IsLastLevel()
	{
		return false;
	}
}
