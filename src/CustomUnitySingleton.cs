using UnityEngine;
public abstract class CustomUnitySingleton<T> : MonoBehaviour where T : Component
{
    protected static T _instance;
	public static bool hasInstance;

    public static T Instance
    {
        get
        {
            // Falls back to a scene search when no Awake has registered an instance yet; may still
            // return null.
            if (_instance == null)
            {
                _instance = (T)FindObjectOfType(typeof(T));
            }

            return _instance;
        }
    }

    void Awake()
    {
        // A later duplicate is not registered and keeps its GameObject; an object Instance found
        // before its Awake is no duplicate.
        if (_instance == null || _instance == this)
        {
            _instance = this as T;
            hasInstance = true;

            // CustomAwake is skipped for a disabled component, though it still becomes the
            // instance.
            if(enabled)
                CustomAwake();
        }
    }

    protected virtual void CustomAwake() { }
	protected virtual void Start() { }


    void OnDestroy()
    {
        // A non-registered duplicate leaves the static alone.
        if (_instance == this)
        {
            _instance = null;
            hasInstance = false;
        }
    }
}
