/*
 * MonoBehaviour singleton. Instance returns the live component, or makes one on a new
 * GameObject kept across scene loads. OnInitialize runs when it is made, OnFinalize when it is
 * destroyed.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
				if (instance == null)
				{
					GameObject singleton = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(singleton);
					instance = singleton.AddComponent<T>();
				}
			}
			return instance;
		}
	}

	private void Awake()
	{
		instance = (T)this;
		OnInitialize();
	}

	private void OnDestroy()
	{
		OnFinalize();
	}

	public virtual void OnInitialize()
	{
	}

	public virtual void OnFinalize()
	{
	}
}
