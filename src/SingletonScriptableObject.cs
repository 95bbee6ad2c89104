/*
 * ScriptableObject singleton shared by the master and user data classes. The first access loads
 * Resources/<type name>; a type with no data file starts from a fresh instance.
 */
using UnityEngine;

public class SingletonScriptableObject<T> : ScriptableObject where T : ScriptableObject
{
	private static T instance;

	public static T Instance
	{
		get
		{
			// 破棄されたインスタンスはnullと等しくなるので、読み込み直す
			if (instance == null)
			{
				instance = Resources.Load<T>(typeof(T).Name);
				if (instance == null)
				{
					instance = ScriptableObject.CreateInstance<T>();
				}
			}
			return instance;
		}
	}
}
