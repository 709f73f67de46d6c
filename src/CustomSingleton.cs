/*
 * Exposes one T, made by CreateInstance when the static field initializes, as Instance;
 * hasInstance starts true.
 */
using UnityEngine;

public abstract class CustomSingleton<T> : ScriptableObject where T : ScriptableObject
{
    protected CustomSingleton() { }
	
    static protected readonly T _instance = CreateInstance<T>();
    static public bool hasInstance = true;

    public static T Instance
    {
        get
        {
            return _instance;
        }
    }
}
