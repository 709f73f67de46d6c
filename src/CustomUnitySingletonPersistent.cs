/*
 * Keeps one component of type T alive across scene loads. Instance falls back to a scene search,
 * and Awake registers the first object and destroys later ones.
 */
using UnityEngine;

public abstract class CustomUnitySingletonPersistent<T> : MonoBehaviour where T : Component 
{
	protected static T _instance;
	public static bool hasInstance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (T)FindObjectOfType(typeof(T));
			}

			return _instance;
		}
	}

	void Awake()
	{
		DontDestroyOnLoad(gameObject);

		// An object Instance found before its Awake is no duplicate.
		if (_instance == null || _instance == this)
		{
			_instance = this as T;
			hasInstance = true;

			if(enabled)
				CustomAwake();
		}
		else
		{
			// Destroys the whole duplicate GameObject, not just this component.
			DestroyImmediate (gameObject);
		}
	}

	protected virtual void CustomAwake() { }
	protected virtual void Start () { }
}
