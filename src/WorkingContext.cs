/*
 * The Working scene's context. It holds the scene's view, services and start command, raises
 * workingUpdate every frame and, on start, runs the start command that loads the player's data
 * and starts the factory.
 */
using UnityEngine;
using System;

public class WorkingContext : BaseContext
{
	public static WorkingContext Instance;

	public WorkingView workingView;
	public WorkingService workingService = new WorkingService();
	public OtherService otherService = new OtherService();
	public AdvertisingNendView advertisingNendView;
	public WorkingStartCommand workingStartCommand = new WorkingStartCommand();

	public event EventHandler workingUpdate;

	// Set before the view's Init subscribes to workingUpdate.
	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		workingView = GetComponent<WorkingView>();
		advertisingNendView = GetComponent<AdvertisingNendView>();
		workingStartCommand.Excute();
	}

	private void Update()
	{
		if (workingUpdate != null)
		{
			workingUpdate(this, EventArgs.Empty);
		}
	}
}
