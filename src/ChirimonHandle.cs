/*
 * Plays the catch animation for a freshly spawned copy and then flies it to the score pointer.
 * Start waits 0.4 seconds before showing the image and starting the animation. The animation's end
 * callback turns on movement and turns off the Animator. Each frame then eases the copy toward the
 * cached fly pointer until it arrives. On arrival it hides itself, which destroys it, spawns the
 * effect and reports its id to the view.
 */
using UnityEngine;

public class ChirimonHandle : MonoBehaviour
{
	Animator chirimonAnimtor;
	ChirimonAnimation chirimonAnimation;
	[SerializeField]private int chirimonId;
	//移动中用到的
	private Vector3 chirimonMovingEndPosition = Vector3.zero;
	/// <summary>
	/// Velocity state that SmoothDamp carries between frames, one per axis.
	/// </summary>
	private float _refFixX = 0;
	private float _refFixY = 0;
	private float _refXDamping = 0.2f;
	/// <summary>
	/// The x axis uses a 0.2 second smooth time and y uses 0.3, so x settles first and the path
	/// curves.
	/// </summary>
	private float _refYDamping = 0.3f;
	private bool canMoving = false;
	private Transform chirimonImage;

	void OnDisable (){
		Destroy (this.gameObject);
	}

	void Awake ()
	{
		chirimonAnimtor = this.transform.GetComponent<Animator> ();
		chirimonAnimation = new ChirimonAnimation (chirimonAnimtor);
		chirimonMovingEndPosition = WorkingContext.Instance.workingView.ChirimonFlyPointer.position;
		chirimonImage = this.transform.FindChild ("Image");
	}

	void Start ()
	{
		this.Invoke ("PlayGetChirimonAnimation", 0.4f);
	}
	void Update ()
	{
		if (!canMoving)
			return;
		MoveChirimon ();
	}
	//=====================================================================
	#region Moving Chirimon
	private void MoveChirimon ()
	{
		ChirimonMovetoScore ();
	}
	/// <summary>
	/// 播放小精灵捕获动画，动画播放完SetActive和canMoving 
	/// </summary>
	private void PlayGetChirimonAnimation ()
	{
		ComponentUtils.SetActiveTransform (chirimonImage, true);
		chirimonAnimation.GettingChirimon (GettingChirimonActionStart, GettingChirimonActionEnd, null);
	}

	private void GettingChirimonActionStart ()
	{
	}

	private void GettingChirimonActionEnd ()
	{
		canMoving = true;
		// With the Animator off, animated properties stop being written while the code moves the
		// transform.
		chirimonAnimtor.enabled = false;
	}
	/// <summary>
	/// 飞向积分处
	/// </summary>
	private void ChirimonMovetoScore ()
	{
		Vector3 newPostion = this.transform.position;
		newPostion.x = Mathf.SmoothDamp (newPostion.x, chirimonMovingEndPosition.x, ref _refFixX, _refXDamping);
		newPostion.y = Mathf.SmoothDamp (newPostion.y, chirimonMovingEndPosition.y, ref _refFixY, _refYDamping);
		this.transform.position = newPostion;

		// Destroy from OnDisable is deferred to the end of the frame, so the lines below still
		// run.
		if (Vector3.Distance (this.transform.position, chirimonMovingEndPosition) < 0.5f) {
			ComponentUtils.SetActiveTransform (this.transform, false); //隐藏合成小精灵
			canMoving = false;
			//播放得到小精灵特效
			GameObject flyEffect = Resources.Load("Working/GetChirimonEffect") as GameObject;
			GameObject _getFlyEffect = (GameObject)GameObject.Instantiate (flyEffect);
			_getFlyEffect.transform.position = chirimonMovingEndPosition;
			ComponentUtils.SetActiveGameobject(_getFlyEffect,true);
			flyEffect = null;
			Resources.UnloadAsset(flyEffect);
			WorkingContext.Instance.workingView.GetChirimonCountUp(chirimonId);
			//得分系统
			SoundManager.Instance.PlaySE ("SE_ChirimonGet");
		}
	}
	#endregion

	#region Chirimon
	public void SetChirimonId (int _chirimonId)
	{
		chirimonId = _chirimonId;
	}
	#endregion
}
