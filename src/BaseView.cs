/*
 * Calls the virtual Init from Awake, so every derived view sets itself up once, when Unity creates
 * it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Base view.
/// </summary>
public class BaseView : ApplicationUtils
{
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake () 
	{
		Init ();
	}

	/// <summary>
	/// Init this instance.
	/// </summary>
	public virtual void Init()
	{
	}
}
