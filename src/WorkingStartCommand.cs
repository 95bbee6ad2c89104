/*
 * Starts the Working scene: loads the player's data, then starts the factory. GoNext ends the
 * first tutorial and reopens the scene, so the factory starts with the tutorial closed.
 */
using UnityEngine;

public class WorkingStartCommand
{
	public void Excute()
	{
		WorkingContext.Instance.workingService.InitWorkingData(() => {
			WorkingContext.Instance.workingView.InitWorking();
		});
	}

	public void GoNext()
	{
		SingletonScriptableObject<UserOtherConst>.Instance.SetTutorialCompletion(true);
		WorkingContext.Instance.otherService.UpdateUserOtherInfo();
		RootContext.Instance.workingLoadCommand.Excute();
	}
}
