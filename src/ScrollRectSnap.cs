/*
 * Turns a ScrollRect into a paged list that eases to the nearest item after a drag or an arrow
 * press. The items are the children of a child named "Offset" under the ScrollRect; itemCount
 * caches how many there are and selectedItem tracks the current one. SnapRect computes the target
 * position, updates selectedItem, animates along curve, then refreshes the arrows. The arrow
 * handlers and OpenInit reuse SnapRect by shifting its start position, and CheckAllowButtonActive
 * enables or disables each arrow from selectedItem.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scroll的なor ページングみたいな動き 
/// </summary>
public class ScrollRectSnap : UIBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
	[SerializeField]
	private ScrollRect			scrollRect;			//スクロールの単位
	[SerializeField]
	private SnapDirection		direction;			//スクロールの方向
	[SerializeField]
	private AnimationCurve		curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

	private float				speed = 1.5f;
	private int					itemCount;			//要素
	/// <summary>
	/// Pixel width of one item; the arrow handlers divide it by the content width to get one step
	/// in normalized scroll units.
	/// </summary>
	private float				itemWidth = 600;
	[SerializeField]
	private int                 selectedItem;		//選ばれた要素の番号
	[SerializeField]
   	private Transform   		arrowButtons;		//矢印ボタン(親)
	private Button      		arrowLeft;
	private Image       		arrowLeftImage;
	private Button      		arrowRight;
	private Image       		arrowRightImage;
	private Transform			arrowLeftOn;
	private Transform			arrowLeftOff;
	private Transform			arrowRightOn;
	private Transform			arrowRightOff;
	[SerializeField]
	private Transform			selectIcons;		//下のアイコン(親)
	[SerializeField]
	private bool				isOpenArrowButtons = false;
	[SerializeField]
	private bool				isOpenSelectIcons = false;

	private Coroutine			snapCoroutine;

	private void Awake()
	{
		
		if (scrollRect == null)
		{
			scrollRect = this.GetComponent<ScrollRect>();
		}

		// The arrows are found by the child names Left and Right under arrowButtons, and each has
		// On and Off children for its visual state.
		if(isOpenArrowButtons)
		{
			/* ボタン設定 */
			arrowLeft  = arrowButtons.FindChild("Left").GetComponent<Button>();
			arrowLeft.onClick.RemoveAllListeners();
			arrowLeft.onClick.AddListener(()=>OnClickAllowLeft());
			
			arrowRight = arrowButtons.FindChild("Right").GetComponent<Button>();
			arrowRight.onClick.RemoveAllListeners();
			arrowRight.onClick.AddListener(()=>OnClickAllowRight());
			arrowLeftOn  				= arrowLeft .transform.FindChild("On");
			arrowLeftOff 				= arrowLeft .transform.FindChild("Off");
			arrowRightOn 				= arrowRight.transform.FindChild("On");
			arrowRightOff 				= arrowRight.transform.FindChild("Off");

			CheckAllowButtonActive();
		}
		else
		{
			// With the arrows turned off, a sibling named ArrowButton under the parent is hidden
			// instead.
			ComponentUtils.SetActiveTransform(transform.parent.FindChild("ArrowButton"), false);
		}

		if(isOpenSelectIcons)
		{
		}
		else
		{
			ComponentUtils.SetActiveTransform(transform.parent.FindChild("SelectBar"), false);
		}
	}

	void OnEnable(){
		// Recounts the items each time the object is enabled, since the content may have changed
		// while it was inactive.
		itemCount = 0;
		ResetItemCount();
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		// Snapping only runs with two or more items, because the spacing in SnapRect divides by
		// itemCount - 1.
		if(itemCount > 1){
			if(snapCoroutine != null)
				StopCoroutine(snapCoroutine);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if(itemCount > 1){
			snapCoroutine = StartCoroutine(SnapRect());
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
	}

	/// <summary>
	/// スクロールの位置決定　adDirectionは方向(ボタンなら-1なら左、＋なら右)
	/// </summary>
	/// <returns>The rect.</returns>
	private IEnumerator SnapRect(float allowDirection = 0)
	{
		if (scrollRect == null)
		{
			throw new System.Exception("Scroll Rect can not be null");
		}
		if(itemCount == 0){
			ResetItemCount();
		}

		// For arrow presses, allowDirection offsets the horizontal start by one item so that the
		// rounding below lands on the neighbouring item; vertical scrolling ignores it.
		float startNormal = (direction == SnapDirection.Horizontal ? scrollRect.horizontalNormalizedPosition + allowDirection : scrollRect.verticalNormalizedPosition);
		float delta 	  = 1.0f / (itemCount - 1);
		// Example: 5 items give a delta of 0.25; a position of 0.6 divides to 2.4 and rounds to 2,
		// so endNormal is 0.5, reached in |0.5 - 0.6| / 1.5, about 0.067 seconds.
		int nearestItem   = Mathf.RoundToInt(startNormal / delta);
		float endNormal   = delta * nearestItem;
		float duration    = Mathf.Abs((endNormal - startNormal) / speed);
		float timer       = 0.0f;

		Transform points  = scrollRect.transform.FindChild("Offset");
		// After an offset start the rounded index can fall outside the item range, so it is
		// clamped to the first or last child before being stored.
		if(nearestItem < 0)
			selectedItem = 0;
		else if(nearestItem > points.childCount - 1)
			selectedItem = points.childCount - 1;
		else
			selectedItem = nearestItem;

		while (timer < 1.0f)
		{
			// The timer advances by a fraction of duration each frame and stops at exactly 1, so
			// the final frame sets endNormal.
			timer = Mathf.Min(1.0f, timer + Time.deltaTime / duration);
			float value = Mathf.Lerp(startNormal, endNormal, curve.Evaluate(timer));
			if (direction == SnapDirection.Horizontal)
			{
				scrollRect.horizontalNormalizedPosition = value;
			}
			else
			{
				scrollRect.verticalNormalizedPosition = value;
			}
			yield return new WaitForEndOfFrame();
		}

		CheckAllowButtonActive();
	}

	/// <summary>
	/// 左ボタン(だが実際は現在選択されている要素をひとつ左にスライドさせます)
	/// </summary>
	public void OnClickAllowLeft()
	{
		SoundManager.Instance.PlayButtonSE();
		Transform scaleItems  = scrollRect.transform.FindChild("Offset");
		if(scaleItems == null || scaleItems.childCount == 0 || selectedItem <= 0)
			return;
		
		selectedItem = Mathf.Clamp(selectedItem - 1, 0, scaleItems.childCount - 1);
		CheckAllowButtonActive();
		
		// Example: a 600 pixel item in 3000 pixel wide content gives a step of 0.2, which with 6
		// items equals delta, or one item.
		float itemsWidth  = (itemWidth / (scaleItems as RectTransform).sizeDelta.x);
		if(snapCoroutine != null)
			StopCoroutine(snapCoroutine);
		snapCoroutine = StartCoroutine(SnapRect(-itemsWidth));
	}

	/// <summary>
	/// 右ボタン(だが実際は現在選択されている要素をひとつ右にスライドさせます)
	/// </summary>
	public void OnClickAllowRight()
	{
		SoundManager.Instance.PlayButtonSE();
		Transform scaleItems  = scrollRect.transform.FindChild("Offset");
		if(scaleItems == null || scaleItems.childCount == 0 || selectedItem >= scaleItems.childCount - 1)
			return;

		selectedItem = Mathf.Clamp(selectedItem + 1, 0, scaleItems.childCount - 1);
		CheckAllowButtonActive();
		float itemsWidth  = (itemWidth / (scaleItems as RectTransform).sizeDelta.x);
		if(snapCoroutine != null)
			StopCoroutine(snapCoroutine);
		snapCoroutine = StartCoroutine(SnapRect(itemsWidth));
	}


	/// <summary>
	/// 矢印ボタンの表示を指定の状態にします。
	/// </summary>
	private void CheckAllowButtonActive()
	{
		if(isOpenArrowButtons == false){return;}
		Transform scaleItems  = scrollRect.transform.FindChild("Offset");
		if(scaleItems == null || scaleItems.childCount == 0)
			return;

		// A single item disables both arrows and shows their Off images.
		if(itemCount == 1){
			ComponentUtils.SetActiveTransform(arrowLeftOn, false);
			ComponentUtils.SetActiveTransform(arrowLeftOff, true);
			ComponentUtils.SetActiveTransform(arrowRightOn, false);
			ComponentUtils.SetActiveTransform(arrowRightOff, true);
			arrowRight.interactable = false;
			arrowLeft.interactable  = false;
			return;
		}

		// On the first item only the right arrow is usable, on the last item only the left, and in
		// between both.
		if(selectedItem <= 0)
		{
			arrowRight.interactable = true;
			arrowLeft.interactable  = false;
			ComponentUtils.SetActiveTransform(arrowLeftOn, false);
			ComponentUtils.SetActiveTransform(arrowLeftOff, true);
			ComponentUtils.SetActiveTransform(arrowRightOn, true);
			ComponentUtils.SetActiveTransform(arrowRightOff, false);
			
		}
		else if (selectedItem >= scaleItems.childCount - 1)
		{
			arrowLeft.interactable  = true;
			arrowRight.interactable = false;
			ComponentUtils.SetActiveTransform(arrowLeftOn, true);
			ComponentUtils.SetActiveTransform(arrowLeftOff, false);
			ComponentUtils.SetActiveTransform(arrowRightOn, false);
			ComponentUtils.SetActiveTransform(arrowRightOff, true);
		}
		else
		{
			arrowRight.interactable = true;
			arrowLeft.interactable  = true;
			ComponentUtils.SetActiveTransform(arrowLeftOn, true);
			ComponentUtils.SetActiveTransform(arrowLeftOff, false);
			ComponentUtils.SetActiveTransform(arrowRightOn, true);
			ComponentUtils.SetActiveTransform(arrowRightOff, false);
		}
	}

	/// <summary>
	/// 要素の数を更新します。
	/// </summary>
	public void ResetItemCount()
	{
		// Throws when the Offset child is missing, so a wrongly built hierarchy fails when the
		// object is enabled rather than later.
		Transform scaleItems  = scrollRect.transform.FindChild("Offset");		
		if (scaleItems == null)
		{
			throw new System.Exception("Scroll content was wrong");
		}
		itemCount = scaleItems.childCount;
	}

	#region Funcs

	/// <summary>
	/// 選択されている要素の番号を返します。
	/// </summary>
	public int GetSelectedIndex(){
		return selectedItem;
	}

	public Transform GetSelectedTransform(){
		Transform scaleItems  = scrollRect.transform.FindChild("Offset");
		if(scaleItems == null || scaleItems.childCount == 0)
			return null;
		
		// Relies on selectedItem being in range; SnapRect and the arrow handlers keep it between 0
		// and the last child.
		return scaleItems.GetChild(selectedItem);
	}

	/// <summary>
	/// 1回目の位置に戻る
	/// </summary>
	public void OpenInit ()
	{
		selectedItem = 0;
		itemCount = 0;
		ResetItemCount();
		// Shifting the start back by the current position puts it on zero, so the snap rests on
		// the first item. As for a drag, snapping needs two or more items.
		if(itemCount > 1)
			snapCoroutine = StartCoroutine(SnapRect(-scrollRect.horizontalNormalizedPosition));
		CheckAllowButtonActive();
	}

	#endregion
}
