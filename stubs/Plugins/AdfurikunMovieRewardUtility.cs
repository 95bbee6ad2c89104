// Stand-in for the Adfurikun reward-movie plug-in, not the real one: no movie is played. Playing
// tells the source object, through SendMessage("MovieRewardCallback"), that the movie opened and
// then that it finished, as the real plug-in reports a watched movie.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
	public enum ADF_MovieStatus
	{
		AD_AVAILABLE,
		AD_PREPARE_SUCCESS,
		AD_CACHED,
		AD_OPENED,
		AD_OPEN_ERROR,
		AD_FINISHED,
	}

	private GameObject movieRewardSrcObject;

	public void initializeMovieReward()
	{
		Debug.Log("[Adfurikun] reward movie initialized");
	}

	public void setMovieRewardSrcObject(GameObject srcObject)
	{
		movieRewardSrcObject = srcObject;
	}

	public void playMovieReward()
	{
		Debug.Log("[Adfurikun] reward movie played");
		SendStatus(ADF_MovieStatus.AD_OPENED);
		SendStatus(ADF_MovieStatus.AD_FINISHED);
	}

	private void SendStatus(ADF_MovieStatus status)
	{
		if (movieRewardSrcObject != null)
			movieRewardSrcObject.SendMessage("MovieRewardCallback", new ArrayList { (int)status, status.ToString(), string.Empty });
	}
}
