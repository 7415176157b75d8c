/*
 * True when Screen.width exceeds twice Screen.height: 2436x1125 gives 2436 > 2250.
 */
using UnityEngine;

public class IphoneX : MonoBehaviour
{
	// Определяет iPhone X
	public static bool IsIphoneX()
	{
		int width = Screen.width;
		int height = Screen.height;

        if (width > 2 * height)
		{
            return true;
        }

		return false;
	}
}
