/*
 * Serializable data holders for picture-book data: a list wrapper that LitJson round-trips for
 * device storage, and a flat detail record built per id from master data plus the stored amount.
 */
using System.Collections.Generic;

[System.Serializable]
public class ChirimonIllustratedBookModel
{
    //図鑑の風車情報
    public List<ChirimonIllustratedBookInfo> illustratedBookList = new List<ChirimonIllustratedBookInfo>();
}

[System.Serializable]
public class ChirimonIllustratedBookDetailInfo
{
    public int chirimonId;
    public string chirimonName;
    public int chirimonType = 1;
    public string chirimonContents;
    public string chirimonContentsOff;
    public double chirimonAmount;
}
