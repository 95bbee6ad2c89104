/*
 * The game's enums.
 */

//ちりもんのレア度（マスターデータのchirimonTypeの数値）
public enum ChirimonType
{
	Normal = 1,
	Rare = 2,
	SuperRare = 3,
}

//ゲーム開始ボタンの種類
public enum GameStartFrom
{
	GamePlay,
}

//ワーキング画面の動画の状態
public enum WorkingMovieType
{
	Waiting,
	Playing,
	Result,
}

//音源の種類
public enum SoundType
{
	BGM,
	SE,
}

//スクロールの方向
public enum SnapDirection
{
	Horizontal,
	Vertical,
}
