/*
 * Supplies fixed display text for the game: promotional sharing messages and result-screen advice
 * lines. Each kind can be picked at random with Unity's Random or chosen by an index. The indexed
 * variants pass their text through LabelFormat, so callers can fill {n} placeholders from extra
 * arguments, while the random variants return the raw literal. All members are static and keep no
 * state, so they may be called in any order.
 */
using UnityEngine;


//多言語などで使用する文言関連のクラス置き場
public class LabelUtils  {

	/// <summary>
	/// Every member shown is static, so nothing here needs an instance; constructing one gives an
	/// object with no state.
	/// </summary>
	public LabelUtils()
	{
	}
	
	//引数ありを取る場合
	public static string LabelFormat( string label ,params object[] args )
	{
		// A null or empty template yields null rather than an empty string, so callers must
		// null-check before displaying; the text getters here never pass empty literals.
		if( string.IsNullOrEmpty( label ) )
			return null;
		// Each {n} in label is replaced by args[n], and a placeholder whose n is args.Length or
		// more raises FormatException. Literal braces in label would need doubling as {{ and }}.
		// Text without braces comes back unchanged whatever args holds.
		return string.Format( label ,args );
	}


	//宣伝文言関数（ランダム版）
	public static string GetSNSContants()
	{
		string result = null;

		// Unity's integer Range excludes its upper bound, so this yields 1 through 11, each
		// equally likely; adding a message at random means raising 12 along with adding a case.
		int labelIndex = Random.Range (1,12);

		switch (labelIndex) 
		{
			case 1:
				result = "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share";
				break;
			case 2:
				result = "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share";
				break;
			case 3:
				result = "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share";
				break;
			case 4:
				result = "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share";
				break;
			case 5:
				result = "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share";
				break;
			case 6:
				result = "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share";
				break;
			case 7:
				result = "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share";
				break;
			case 8:
				result = "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share";
				break;
			case 9:
				result = "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share";
				break;
			case 10:
				result = "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share";
				break;
			case 11:
				result = "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share";
				break;
			default:
				result = "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share";
				break;

		}

		return result;
	}


	//宣伝文言関数（引数指定版）
	public static string GetSNSContants( int _labelIndex ,params object[] args )
	{
		string result = null;

		// Any index outside 1 to 11, such as 0 or a negative value, lands in default and still
		// gets text, so a bad index does not by itself produce null here.
		switch( _labelIndex ) 
		{
		case 1:
			result = LabelFormat( "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share" ,args );
			break;
		case 2:
			result = LabelFormat( "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share" ,args );
			break;
		case 3:
			result = LabelFormat( "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share" ,args );
			break;
		case 4:
			result = LabelFormat( "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share" ,args );
			break;
		case 5:
			result = LabelFormat( "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share" ,args );
			break;
		case 6:
			result = LabelFormat( "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share" ,args );
			break;
		case 7:
			result = LabelFormat( "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share" ,args );
			break;
		case 8:
			result = LabelFormat( "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share" ,args );
			break;
		case 9:
			result = LabelFormat( "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share" ,args );
			break;
		case 10:
			result = LabelFormat( "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share" ,args );
			break;
		case 11:
			result = LabelFormat( "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share" ,args );
			break;
		default:
			result = LabelFormat( "萌萌的悠悠猫咪派遣社员是否俘获了你的心？\n更多第一手汉化游戏情报及测试机会\n尽在示例小组贴吧\n更多福利不容错过哟网址\nhttp://promo.example/share" ,args );
			break;
			
		}
		
		return result;
	}



	//獲得アドバイス文言（ランダム版）
	public static string GetResultAdvice()
	{
		string result = null;
		
		// Range(1,11) gives 1 through 10, one value for each numbered case; a new advice line
		// needs this bound raised to be reachable at random.
		int labelIndex = Random.Range (1,11);
		
		switch (labelIndex) 
		{
		case 1:
			result = "点击屏幕厂长就会努力工作！";
			break;
		case 2:
			result = "不进行游戏的时候，就先进行挑选嘛！";
			break;
		case 3:
			result = "新的挑选员，本来就能挣钱！";
			break;
		case 4:
			result = "观看广告的话，就能帮助你迈向胜利！";
			break;
		case 5:
			result = "可以在图鉴里看到生物们的信息！";
			break;
		case 6:
			result = "边看着电视，边进行点击吧！";
			break;
		case 7:
			result = "进行评价的话，小猫就会！…没什么！";
			break;
		case 8:
			result = "分享的话，销售额就会上升！介绍给你们朋友吧！";
			break;
		case 9:
			result = "真的很遗憾，你还是没找到要领啊！明明这款游戏那么简单！";
			break;
		case 10:
			result = "优化设备来推进故事的发展！设备本身没有什么用！";
			break;
		default:
			result = "点击屏幕厂长就会努力工作！";
			break;

		}
		
		return result;
	}
	
	
	//獲得アドバイス（引数指定版）
	public static string GetResultAdvice( int _labelIndex ,params object[] args )
	{
		string result = null;
		
		// Out-of-range indexes fall through to default, which repeats case 1's text, so index 0 or
		// 11, for example, returns the same advice as index 1.
		switch( _labelIndex ) 
		{
		case 1:
			result = LabelFormat( "点击屏幕厂长就会努力工作！" ,args );
			break;
		case 2:
			result = LabelFormat( "不进行游戏的时候，就先进行挑选嘛！" ,args );
			break;
		case 3:
			result = LabelFormat( "新的挑选员，本来就能挣钱！" ,args );
			break;
		case 4:
			result = LabelFormat( "观看广告的话，就能帮助你迈向胜利！" ,args );
			break;
		case 5:
			result = LabelFormat( "可以在图鉴里看到生物们的信息！" ,args );
			break;
		case 6:
			result = LabelFormat( "边看着电视，边进行点击吧！" ,args );
			break;
		case 7:
			result = LabelFormat( "进行评价的话，小猫就会！…没什么！" ,args );
			break;
		case 8:
			result = LabelFormat( "分享的话，销售额就会上升！介绍给你们朋友吧！" ,args );
			break;
		case 9:
			result = LabelFormat( "真的很遗憾，你还是没找到要领啊！明明这款游戏那么简单！" ,args );
			break;
		case 10:
			result = LabelFormat( "优化设备来推进故事的发展！设备本身没有什么用！" ,args );
			break;
		default:
			result = LabelFormat( "点击屏幕厂长就会努力工作！" ,args );
			break;
			
		}
		
		return result;
	}


}
