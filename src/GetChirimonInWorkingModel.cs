/*
 * Wraps the in-working amount list so WorkingService can store it as one JSON value.
 */
using System.Collections.Generic;

[System.Serializable]
public class GetChirimonInWorkingModel {

    //ワーキング中風車の回数情報
    [UnityEngine.SerializeField]
    public List<ChirimonIllustratedBookInfo> workingChirimonAmountList = new List<ChirimonIllustratedBookInfo>();
}
