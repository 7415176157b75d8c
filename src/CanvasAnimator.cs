/*
 * Routes UI animation requests to one Animator on the scene's CanvasAnimator, which other scripts
 * reach through the lazily found Instance. SetBool and SetTrigger fetch the Animator on first use.
 * RunAnimation and EndAnimation only forward an animation name to their inspector-wired events.
 */
using UnityEngine;
using UnityEngine.Events;



[System.Serializable]
public class RunAnimation : UnityEvent<string> {
}

[System.Serializable]
public class EndAnimation: UnityEvent<string> {
}

public class CanvasAnimator : MonoBehaviour {
	private static CanvasAnimator _instance;

	public RunAnimation runAnimation;
	public EndAnimation endAnimation;

	private Animator animator;

	public static CanvasAnimator Instance
	{
		get
		{
			// FindObjectOfType returns null when no CanvasAnimator exists, so the search repeats
			// on each access until one is found and cached.
			if (_instance == null)
			{
				_instance = (CanvasAnimator)FindObjectOfType(typeof(CanvasAnimator));
			}
			return _instance;
		}
	}

	void Init(){
		// Fetched lazily so SetBool and SetTrigger work even when called before any setup; the
		// Animator must sit on this same GameObject.
		if (animator == null) {
			animator = GetComponent<Animator> ();
		}
	}

	public void SetFloat(float value){


	}

	public void SetInt(int value){

	}

	public void SetBool(string name, bool value){
		Init ();
		animator.SetBool (name, value);
	}

	public void SetTrigger(string name)
	{
		Init();
		animator.SetTrigger(name);
	}

	public void RunAnimation(string animationName)
	{
		runAnimation.Invoke (animationName);
	}

	public void EndAnimation(string animationName)
	{
		endAnimation.Invoke (animationName);
	}


}
