/*
 * The title scene's context; it hands out the scene's TitleView.
 */
using UnityEngine;

public class TitleContext : BaseContext
{
	public static TitleContext Instance;

	public TitleView titleView;

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		titleView = GetComponent<TitleView>();
	}
}
