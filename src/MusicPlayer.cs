using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    static MusicPlayer _instance;
    /// <summary>
    /// Null until the first MusicPlayer wakes, then always that one. A destroyed duplicate never
    /// replaces it.
    /// </summary>
    public static MusicPlayer Instance { get { return _instance; } }



    void Awake()
    {
        //Check if instance already exists
        if (_instance == null)
            //if not, set instance to this
            _instance = this;

        //If instance already exists and it's not this:
        if (_instance != this)
            //Destroy this, this enforces our singleton pattern so there can only be one instance of MusicPlayer.
            Destroy(gameObject);
        else
            //Sets this to not be destroyed when reloading scene
            DontDestroyOnLoad(gameObject);
    }
}
