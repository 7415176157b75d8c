using System.Linq;
using UnityEngine;

public class EscapeMain : MonoBehaviour
{
	private	static EscapeMain _instance;

	bool isActiveEscape;

	public static EscapeMain	Instance
	{
		get
		{
			if (_instance == null) { _instance = (EscapeMain)FindObjectOfType(typeof(EscapeMain)); }
			return _instance;
		}
	}

	public bool IsActiveEscape
	{
		set { isActiveEscape = value; }
	}

	void Awake()
	{
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) { Escape(); }
	}

	void Escape()
	{
		isActiveEscape = false;

		// Inactive objects are not returned, so only visible handlers compete; with none in the
		// scene, the key does nothing.
		Escape[] escape = FindObjectsOfType<Escape>();
		if (escape.Length == 0) return;
		// Equal priorities keep no defined winner beyond the order FindObjectsOfType returns.
		escape = escape.OrderByDescending(x => x.priority).ToArray();

		print(escape[0].name);

		escape[0].OnEscape();
	}
}
