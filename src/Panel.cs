/*
 * Base for UI panels whose state shows through Animator bools on CanvasAnimator. Active sets the
 * activeName bool to true and Deactive sets the deactiveName bool to false, each firing its event.
 * isActive guards both, so repeated calls are ignored and each event fires once per change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;



public class Panel : MonoBehaviour {
	protected bool isActive;
	public bool IsActive {
		get { return isActive; }
	}
	public bool isActivateAtStart;
	public bool IsActivateAtStart {
		get { return isActivateAtStart; }
	}
	
	public UnityEvent activeEvent;
	public UnityEvent deactiveEvent;

	public string activeName = string.Empty;
	public string activeNameAnimation = string.Empty;
	public string deactiveName = string.Empty;
	public string deactiveNameAnimation = string.Empty;

	protected virtual void Start ()
	{
	}

	void InitState()
	{
		// Picks the opening state from isActivateAtStart.
		if (isActivateAtStart) {
			Active ();
		} else {
			Deactive ();
		}
	}

	public virtual void Active()
	{
		if (!isActive) {
			CanvasAnimator.Instance.SetBool(activeName, true);
			isActive = true;

			activeEvent.Invoke ();
		}
	}

	public virtual void Deactive()
	{
		if (isActive) {
			CanvasAnimator.Instance.SetBool(deactiveName, false);
			isActive = false;
			deactiveEvent.Invoke ();
		}
	}

	

}
