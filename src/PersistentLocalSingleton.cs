using UnityEngine;

/// <summary>
/// A service that comes up on first use: Instance makes its GameObject when there is none yet.
/// </summary>
public abstract class PersistentLocalSingleton<T> : CustomUnitySingletonPersistent<T> where T : Component
{
	public new static T Instance
	{
		get
		{
			if (CustomUnitySingletonPersistent<T>.Instance == null)
				return new GameObject(typeof(T).Name).AddComponent<T>();
			return CustomUnitySingletonPersistent<T>.Instance;
		}
	}

	protected override void Start()
	{
		CustomStart();
	}

	protected virtual void CustomStart() { }
}
