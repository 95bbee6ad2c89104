/*
 * Scrolls a strip of child nodes left while delivering and recycles nodes ahead. Awake lays them
 * out one nodeWidth apart, and each frame moves the parent.
 */
using UnityEngine;

/// <summary>
/// Conveyor handle. 挂在要移动的节点Object上，两个节点
/// </summary>
public class ConveyorHandle : MonoBehaviour
{
	[SerializeField]private float conveyorMovingSpeed = 5.0f;
	[SerializeField]private float nodeWidth = 850.0f;
	private int nodeCount = 2;


	void Awake ()
	{
		nodeCount = this.transform.childCount;
		for (int i = 0; i < nodeCount; i++) {
			this.transform.GetChild (i).localPosition = new Vector3 (nodeWidth * i, 0, 0);
		}
	}

	void Update ()
	{
		OnMoveBackground ();
	}

	void OnMoveBackground ()
	{
		if (!WorkingContext.Instance.workingView.IsWorkingToDelivery())
			return;
		this.transform.Translate (new Vector3 (-conveyorMovingSpeed, 0, 0) * Time.deltaTime);
		// With 2 nodes of 850, a parent x of -850 gives index 1 and child 0 jumps to 1700. At
		// -1700, index 2 moves child 1 to 2550.
		int index = Mathf.FloorToInt (Mathf.Abs (this.transform.localPosition.x / nodeWidth));
		if (index > 0) {
			//这样一次可以过n个node
			for (int i = 1; i <= nodeCount; i++) {
				if (index % nodeCount == i) {
					if (Mathf.FloorToInt (this.transform.GetChild (i - 1).localPosition.x / nodeWidth) != index + nodeCount - 1) {
						this.transform.GetChild (i - 1).localPosition = new Vector3 (nodeWidth * (index + nodeCount - 1), 0, 0);
					}
				} else if (index % nodeCount == 0) {
					if (Mathf.FloorToInt (this.transform.GetChild (i - 1).localPosition.x / nodeWidth) != index + nodeCount - 1) {
						this.transform.GetChild (nodeCount - 1).localPosition = new Vector3 (nodeWidth * (index + nodeCount - 1), 0, 0);
					}
				}
			}
		}
	}
}
