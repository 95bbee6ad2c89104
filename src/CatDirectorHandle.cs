/*
 * Lets the helper cat catch creatures on its own while the view reports delivery. CatWorking takes
 * one creature, first tries a catch, then advances the cooldown once a frame. An attempt only
 * happens within 0.3 world units of the cat pointer and closes canGetChirimon until the countdown
 * runs out. The last creature tried is remembered so the cat never tries the same one twice in a
 * row.
 */
using UnityEngine;
using UnityEngine.UI;

public class CatDirectorHandle
{
	private ChirimonerHandle previewChirimonHandle;
	private Transform catTransform;
	private Animator catAnimator;
	private WorkingView workingView;
	public float catDirectorWorkingSpeed = 1.0f;
	private float _catDirectorWorkingSpeed = 1.0f;
	/// <summary>
	/// Cooldown gate. Any in-range attempt sets it to false, and only CountdownWorkingTimeFactor
	/// sets it back to true once its countdown reaches zero.
	/// </summary>
	private bool canGetChirimon = true;
	/// <summary>
	/// The frame the cooldown last counted down in; every creature calls CatWorking each frame.
	/// </summary>
	private int countdownFrame = -1;

	public CatDirectorHandle (WorkingView _workingView)
	{	
		workingView = _workingView;
		if (catTransform == null) {
			catTransform = workingView.backgroundOffset.FindChild ("DirectorWorking/DirectorCat");
		}
		if (catAnimator == null) {
			catAnimator = catTransform.GetComponent<Animator>();
		}
		// Only the private copy counts down. The public value is copied back on each reset, so
		// edits to it take effect from the next cooldown.
		_catDirectorWorkingSpeed = this.catDirectorWorkingSpeed;
	}

	public void CatWorking (ChirimonerHandle _chirimonerHandle)
	{
		CheckChirimon (_chirimonerHandle);
		CountdownWorkingTimeFactor ();
	}

	#region WorkingCountTime
	private void CountdownWorkingTimeFactor ()
	{
		if (canGetChirimon || countdownFrame == Time.frameCount)
			return;
		countdownFrame = Time.frameCount;
		_catDirectorWorkingSpeed = DateTimeUtils.CountDownSecond (_catDirectorWorkingSpeed, 1f);
		if (_catDirectorWorkingSpeed <= 0) {
			_catDirectorWorkingSpeed = this.catDirectorWorkingSpeed;
			canGetChirimon = true;
		}
	}
	#endregion

	#region Get Chirimon 
	private void CheckChirimon (ChirimonerHandle _chirimonerHandle)
	{
		if(!WorkingContext.Instance.workingView.IsWorkingToDelivery())
			return;
		if (!canGetChirimon)
			return;
		if (previewChirimonHandle == _chirimonerHandle)
			return;
		// A creature already caught (tapped or taken) has its button off.
		if (!_chirimonerHandle.GetComponent<Button> ().interactable)
			return;
		GetChirimon (_chirimonerHandle);
	}

	private void GetChirimon (ChirimonerHandle _chirimonerHandle)
	{
		Vector2 pointerPosition = new Vector2 (workingView.catDirectorPointer.position.x, workingView.catDirectorPointer.position.y);
		Vector2 chirimonPosition = new Vector2 (_chirimonerHandle.transform.position.x, _chirimonerHandle.transform.position.y);
		if(Vector2.Distance(pointerPosition,chirimonPosition) < 0.3f)
		{
			// Range(0, 100) yields 0 to 99. Values 0–50 (51 of them) do nothing, 51–60 (10 of
			// them) play the eating animation, and 61–99 (39 of them) catch the creature. All
			// three branches still start the cooldown.
			int randomNumber = UnityEngine.Random.Range (0, 100);
			if (randomNumber <= 50) {
			}else if(randomNumber <= 60) {
				SoundManager.Instance.PlaySE ("SE_ChirimonClick2");
				catAnimator.Play ("Eating");     //1/10概率吃东西
			}else{
				catAnimator.Play ("Working");    //猫工作概率
				_chirimonerHandle.GetChirimon ();
				SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.catGetChirionTotalAmount ++;
				WorkingContext.Instance.workingService.SetRecordInfo();  //马上保存
			}
			previewChirimonHandle = _chirimonerHandle;
			canGetChirimon = false;
		}
	}
	#endregion
}
