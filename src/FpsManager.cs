/*
 * Applies targetFrameRate at Start and, when isShow, displays frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class FpsManager : MonoBehaviour
{
	public int targetFrameRate = 60;
	float fps;

	public bool isShow;
	public Text fpsText;

	void Start ()
	{
		Application.targetFrameRate = targetFrameRate;
	}

	void Update ()
	{
		if(isShow)
		{
			// At a deltaTime of 0.016, fps is 62.5, shown as "62".
			fps = 1.0F / Time.deltaTime;
			fpsText.text = string.Empty + (int)fps;
		}
	}
}
