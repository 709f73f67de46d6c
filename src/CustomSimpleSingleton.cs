/// <summary>
/// Exposes one T, built with new T() at static initialization, as Instance; hasInstance starts
/// true.
/// </summary>
public abstract class CustomSimpleSingleton<T> where T : class, new()
{
    protected CustomSimpleSingleton() { }

    static protected readonly T _instance = new T();
    static public bool hasInstance = true;

    public static T Instance
    {
        get
        {
            return _instance;
        }
    }
}
