using UnityEngine;

// Сохраняет объект при переходе между сценами
public class DontDestroyObject : MonoBehaviour
{
	void Awake()
	{
		// Keeps this object alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}
}
