/*
 * Drives one creature riding the conveyor: it slides left every frame, offers itself to the cat
 * check, and hides at the left edge. A tap counts only while delivering and within 0.6 world units
 * of the player pointer, the same range the cat path skips. Both the tap and the cat's GetChirimon
 * call reach GettinChirimon. That method draws a weighted random kind and spawns a ChirimonHandle
 * copy that flies to the score. Hiding the object always destroys it through OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChirimonerHandle : MonoBehaviour
{
	[SerializeField]private Vector3 movingVecter3Position = Vector3.zero;
	private bool isClicked = false;
	private Button chirimonButton;
	private float chirimonMovingSpeed = 1f;

	/// <summary>
	/// Both pointer positions are cached once in Awake, so later pointer moves are not seen.
	/// </summary>
	private Vector3 humenDirectorPointer = Vector3.zero;
	private Vector3 catDirectorPointer = Vector3.zero;
	//========================Unity Function================
	void OnDisable (){
		Destroy (this.gameObject);
	}

	void Awake ()
	{
		humenDirectorPointer = WorkingContext.Instance.workingView.humenDirectorPointer.position;
		catDirectorPointer = WorkingContext.Instance.workingView.catDirectorPointer.position;
		chirimonButton = this.transform.GetComponent<Button> ();
		chirimonButton.onClick.AddListener (OnClickChirimon);
	}

	void Start ()
	{
		chirimonMovingSpeed = WorkingContext.Instance.workingView.chirimonMovingSpeed;
		movingVecter3Position = new Vector3 (-chirimonMovingSpeed, 0, 0);
	}

	void Update ()
	{
		if(!WorkingContext.Instance.workingView.IsWorkingToDelivery()){
			ComponentUtils.SetActiveTransform (this.transform, false);
		}
		MoveChirimon ();
	}
	//==========================================================
	#region ChirimonMoving
	/// <summary>
	/// Moves the chirimon.
	/// </summary>
	private void MoveChirimon ()
	{
		// Translate uses local space by default, so the creature moves left at chirimonMovingSpeed
		// units per second along its own axes.
		this.transform.Translate (movingVecter3Position * Time.deltaTime);
		WorkingContext.Instance.workingView.CheckCatWorking(this);
		if (this.transform.localPosition.x <= -950) {
			ComponentUtils.SetActiveTransform (this.transform, false);
		}
	}
	#endregion

	#region ClickChirimon
	/// <summary>
	/// 点击机制
	/// </summary>
	public void OnClickChirimon ()
	{
		if(!WorkingContext.Instance.workingView.IsWorkingToDelivery())
			return;
		if (!CanGetChirimon ())
			return;
		// Blocks a second tap from counting the same creature twice.
		if (isClicked)
			return;
		isClicked = true;
		this.chirimonButton.interactable = false;
		SoundManager.Instance.SetSeVolume (1.0f);
		SoundManager.Instance.PlaySE ("SE_ChirimonClick");
		WorkingContext.Instance.workingView.SwitchTapEventPanel (true);
		GettinChirimon ();
		SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.totalClickCount ++;
		SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.humenGetChirimonTotalAmount ++;
		WorkingContext.Instance.workingService.SetRecordInfo ();  //马上保存
	}

	private bool CanGetChirimon ()
	{
		Vector2 chirimonPosition = new Vector2 (this.transform.position.x, this.transform.position.y);
		Vector2 pointerPosition = new Vector2 (humenDirectorPointer.x, humenDirectorPointer.y);
		if (Vector2.Distance(chirimonPosition,pointerPosition) < 0.6f) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Path used by the cat: it skips the range check, isClicked and the tap counters.
	/// </summary>
	public void GetChirimon ()
	{
		SoundManager.Instance.PlaySE ("SE_ChirimonClick2");
		this.chirimonButton.interactable = false;
		GettinChirimon ();
	}
	#endregion

	#region GettinChirimon
	/// <summary>
	/// Getting the specified chirimon.
	/// </summary>
	private void GettinChirimon ()
	{
		int chirimonId = 1000001;
		int pSum = (int)SingletonScriptableObject<UserWorkingStateConst>.Instance.WorkingChirimonProbabilitySum ();  //求出总的概率数
		// Range with int bounds excludes pSum, and the running sum picks the first entry whose
		// total passes the roll. With weights 50, 30 and 20, a roll of 65 passes at 80 and picks
		// the second entry. If no total passes, the default id stays.
		int randomValue = UnityEngine.Random.Range (0, pSum);
		double cumulativeProbability = 0d;
		for (int i = 0; i < SingletonScriptableObject<UserWorkingStateConst>.Instance.workingChirimonProbabilityList.Count; i++) {
			cumulativeProbability += SingletonScriptableObject<UserWorkingStateConst>.Instance.workingChirimonProbabilityList [i].probability;
			if (cumulativeProbability > randomValue) {
				chirimonId = SingletonScriptableObject<UserWorkingStateConst>.Instance.workingChirimonProbabilityList [i].chirimonId;
				break;
			}
		}

		WorkingContext.Instance.workingView.UpdateChirimonCountUp (chirimonId);
		GameObject _getChirimon = (GameObject)GameObject.Instantiate (WorkingContext.Instance.workingView.chirimonResources [chirimonId]);
		// Parenting with worldPositionStays false and then setting the world position puts the
		// copy exactly over this creature.
		_getChirimon.transform.SetParent (WorkingContext.Instance.workingView.chirimonPanel, false);
		_getChirimon.name = _getChirimon.GetInstanceID () + "_Chirimon";
		_getChirimon.transform.position = this.transform.position;
		// AddComponent runs Awake at once, so SetChirimonId follows Awake but precedes Start.
		_getChirimon.AddComponent<ChirimonHandle> ().SetChirimonId (chirimonId);
	}
	#endregion
}
