using UnityEngine;

/// <summary>
/// Base of the scene's one-of-a-kind components. Each derived class assigns Instance in Awake; read
/// before that, or after its object is gone, it finds the one in the loaded scenes.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
            }
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }
}
