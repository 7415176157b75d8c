/*
 * Hides this object at Start whenever LevelSelector reports free mode.
 */
using UnityEngine;

public class PreviewState : MonoBehaviour {

	
	void Start () {
        Init();	
	}

    void Init()
    {
        if (LevelSelector.Instance.IsFreeMode)
        {
            gameObject.SetActive(false);
        }
    }
}
