/*
 * Finds a component on a child at a path below a transform.
 */
using UnityEngine;

public class TransformUtils
{
	public static T FindChildComponent<T>(Transform _parent, string _path) where T : Component
	{
		return _parent.FindChild(_path).GetComponent<T>();
	}
}
