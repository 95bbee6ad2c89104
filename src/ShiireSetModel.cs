/*
 * Pairs one shiire record with its probability list; WorkingService stores it as one JSON value.
 */
using System.Collections.Generic;

[System.Serializable]
public class ShiireSetModel {

    //シンク情報
	public ShiireInfoModel shiireInfo = new ShiireInfoModel();

    //マイシリーズの風車の確率
    public List<ChirimonPickupProbabilityModel> chirimonInfo = new List<ChirimonPickupProbabilityModel>();
}
