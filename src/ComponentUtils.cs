/*
 * Shows and hides objects, and turns a canvas's GraphicRaycaster on and off so that taps behind
 * a popup do not reach that canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComponentUtils
{
	public static void SetActiveTransform(Transform _transform, bool _isActive)
	{
		_transform.gameObject.SetActive(_isActive);
	}

	public static void SetActiveGameobject(GameObject _gameObject, bool _isActive)
	{
		_gameObject.SetActive(_isActive);
	}

	public static void SetActiveGraphicRaycaster(Transform _canvas, bool _isActive)
	{
		_canvas.GetComponent<GraphicRaycaster>().enabled = _isActive;
	}
}
