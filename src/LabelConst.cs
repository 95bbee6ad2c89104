/*
 * Holds the game's display text as compile-time string constants: Japanese interface labels with
 * composite-format placeholders, result-screen tips, paired push-notification labels and messages,
 * and social-share texts. There are no methods here; callers read the constants and fill {0} and
 * {1} with string.Format-style formatting, so every placeholder index in a string must get an
 * argument or formatting throws a FormatException. Because the members are const, their values are
 * copied into calling code at compile time, so a changed text only appears in code that is
 * recompiled.
 */
using UnityEngine;

/// <summary>
/// Declares only const members, so callers read them through the class name and never need an
/// instance.
/// </summary>
public class LabelConst {
	/// <summary>
	/// Chinese fragments joined with no separators. If the whole string is formatted at once, every
	/// {0} receives the same first argument. The {1} inside means two arguments are required.
	/// </summary>
	public const string Working_10000001 = "〜ねこ１さいのはる〜金钱：{0}元金钱：{0}元剩余：{0}小鱼：{0}个价格：{0}元时间：{0}出货价格：{0}元<color=blue>{0}</color>元／图鉴<color=red>{1}%</color>完成没有标准点击屏幕厂长就会努力工作！！不进行游戏的时候，就先进行挑选嘛！新的挑选员，本来就能挣钱！观看广告的话，就能帮助你迈向胜利！可以在图鉴里看到生物们的信息！边看着电视，边进行点击吧！进行评价的话，小猫就会！…没什么！分享的话，销售额就会上升！介绍给你们朋友吧！！真遗憾，根本找不到要领！这款游戏明明还那么简单！优化设备来推进故事的发展！设备本身没有什么用！";

	/// <summary>
	/// Single-placeholder money label; for example, formatting it with 1200 yields しょじきん：1200えん.
	/// </summary>
	public const string Total_Money = "しょじきん：{0}えん";
	public const string Shiire_Money = "おかね：{0}えん";
	public const string Shiire_TimeCountdown = "のこり：{0}";
	public const string Shiire_GetChirimonCount = "チリモン：{0}個";
	public const string ShiireList_Price = "かかく：{0}えん";
	public const string ShiireList_Time = "じかん：{0}";

	public const string WorkingResult_Money = "しゅっかかかく：{0}えん";

	/// <summary>
	/// Needs two arguments: {0} is wrapped in Unity rich-text blue and {1} in red before the
	/// percent sign; for example, (5000, 40) gives
	/// &lt;color=blue&gt;5000&lt;/color&gt;えん／ずかん&lt;color=red&gt;40&lt;/color&gt;たっせい with a %
	/// after 40.
	/// </summary>
	public const string NextEquipment = "<color=blue>{0}</color>えん／ずかん<color=red>{1}%</color>たっせい";
	/// <summary>
	/// Has no placeholder, so it can be used as-is without formatting.
	/// </summary>
	public const string NextEquipmentNothing = "ノルマなし";

	/// <summary>
	/// Ten fixed tips with suffixes 1 to 10; none contains a placeholder.
	/// </summary>
	public const string ResultAdvice_1 = "タップでこうじょうちょうががんばる！";
	public const string ResultAdvice_2 = "ゲームを休むばあいは、とりあえずしいれてから！";
	public const string ResultAdvice_3 = "あたらしいしいれさきは、きほんてきにかせげる！";
	public const string ResultAdvice_4 = "どうがこうこくをみると、ウィンウィンだ！";
	public const string ResultAdvice_5 = "ずかんのもんすたあしょうかいを見ると、なごむ！";
	public const string ResultAdvice_6 = "テレビを見ながらでも、タップしてればふえてる！";
	public const string ResultAdvice_7 = "レビューとか書いてくれると、ねこが！…なんもない！";
	public const string ResultAdvice_8 = "シェアとかしてくれると、売上がふえる！ともだち少なくてもかまわない！";
	public const string ResultAdvice_9 = "わるいけど、そんなにこつはない！シンプルなゲームなのだ！";
	public const string ResultAdvice_10 = "せつびどうにゅうでストーリーがすすむ！せつびじたいはいみない！";

	/// <summary>
	/// Each *PushLabel constant is a short ASCII identifier placed next to its *PushString message
	/// text. This pair is followed by five NoPlay pairs numbered 1 to 5.
	/// </summary>
	public const string WorkingEndPushLabel = "WorkingEnd";
	public const string WorkingEndPushString = "挑选的工作已经完成咯！重播动画的话，金钱会增加哟！";
	public const string NoPlayPushLabel_1 = "NoPlay1";
	public const string NoPlayPushString_1 = "小猫很伤心地看着这边。很在意耶。";
	public const string NoPlayPushLabel_2 = "NoPlay2";
	public const string NoPlayPushString_2 = "小猫好像很伤心地看着这边。要打开app吗？";
	public const string NoPlayPushLabel_3 = "NoPlay3";
	public const string NoPlayPushString_3 = "厂长很伤心地看着这边。不对，没看这边。";
	public const string NoPlayPushLabel_4 = "NoPlay4";
	public const string NoPlayPushString_4 = "现在打开的话，小猫会很高兴。虽是这样那还有什么呢";
	public const string NoPlayPushLabel_5 = "NoPlay5";
	public const string NoPlayPushString_5 = "这已经是厂长收入和立场的最底线了！";

	/// <summary>
	/// Twelve week labels numbered 1 to 12, none with its own message; NoPlayPushString_Week is the
	/// only week text.
	/// </summary>
	public const string NoPlayPushLabel_Week_1 = "NoPlayWeek1";
	public const string NoPlayPushLabel_Week_2 = "NoPlayWeek2";
	public const string NoPlayPushLabel_Week_3 = "NoPlayWeek3";
	public const string NoPlayPushLabel_Week_4 = "NoPlayWeek4";
	public const string NoPlayPushLabel_Week_5 = "NoPlayWeek5";
	public const string NoPlayPushLabel_Week_6 = "NoPlayWeek6";
	public const string NoPlayPushLabel_Week_7 = "NoPlayWeek7";
	public const string NoPlayPushLabel_Week_8 = "NoPlayWeek8";
	public const string NoPlayPushLabel_Week_9 = "NoPlayWeek9";
	public const string NoPlayPushLabel_Week_10 = "NoPlayWeek10";
	public const string NoPlayPushLabel_Week_11 = "NoPlayWeek11";
	public const string NoPlayPushLabel_Week_12 = "NoPlayWeek12";
	/// <summary>
	/// Long Chinese text with many {0} items and one {1}. Formatting it therefore needs two
	/// arguments, and all {0} items show the same value; each \n is a newline escape.
	/// </summary>
	public const string NoPlayPushString_Week = "小猫饿着肚子在等着你。这是多么聪明的小技俩啊。全部：{0}只完成：{0}%工厂等级：{0}【条件】图鉴<color=red>{0}%</color>完成／<color=blue>{1}元</color>{0}次{0}回收{0}回收合计：{0}种类：{0} <color=blue>{1}％</color>★有好多好多生物★\n猫咪和厂长的点点游戏\n挑选小鱼来推进故事的发展吧。\n#淘“金”猫 #app #放置 #猫 #喵\nhttp://www.catgame.example/special/chirimen/★海产品哟！可不是煮小鱼干啊！★\n猫咪和厂长的点点游戏\n挑选小鱼来推进故事的发展吧。\n#淘“金”猫 #app #放置 #猫 #喵\nhttp://www.catgame.example/special/chirimen/★厂长崩溃了★\n猫咪和厂长的点点游戏\n挑选小鱼来推进故事的发展吧。\n#淘“金”猫 #app #放置 #猫 #喵\nhttp://www.catgame.example/special/chirimen/★聪明猫咪的小可爱★\n猫咪和厂长的点点游戏\n挑选小鱼来推进故事的发展吧。\n#淘“金”猫 #app #放置 #猫 #喵\nhttp://www.catgame.example/special/chirimen/★故事纯属虚构★\n猫咪和厂长的点点游戏\n挑选小鱼来推进故事的发展吧。\n#淘“金”猫 #app #放置 #猫 #喵\nhttp://www.catgame.example/special/chirimen/★学到东西了！…或许吧★\n猫咪和厂长的点点游戏\n挑选小鱼来推进故事的发展吧。\n#淘“金”猫 #app #放置 #猫 #喵\nhttp://www.catgame.example/special/chirimen/★好多猫！ｍ★\n猫咪和厂长的点点游戏\n挑选小鱼来推进故事的发展吧。\n#淘“金”猫 #app #放置 #猫 #喵\nhttp://www.catgame.example/special/chirimen/★目标是海产品大头★\n猫咪和厂长的点点游戏\n挑选小鱼来推进故事的发展吧。\n#淘“金”猫 #app #放置 #猫 #喵\nhttp://www.catgame.example/special/chirimen/★想借猫咪的手！借到了！★\n猫咪和厂长的点点游戏\n挑选小鱼来推进故事的发展吧。\n#淘“金”猫 #app #放置 #猫 #喵\nhttp://www.catgame.example/special/chirimen/★吃掉海产品，满足了★\n猫咪和厂长的点点游戏\n挑选小鱼来推进故事的发展吧。\n#淘“金”猫 #app #放置 #猫 #喵\nhttp://www.catgame.example/special/chirimen/★你好，当地的老爷爷★\n猫咪和厂长的点点游戏\n挑选小鱼来推进故事的发展吧。\n#淘“金”猫 #app #放置 #猫 #喵\nhttp://www.catgame.example/special/chirimen/★好多海洋生物★\n猫咪和厂长的点点游戏\n挑选小鱼来推进故事的发展吧。\n#淘“金”猫 #app #放置 #猫 #喵\nhttp://www.catgame.example/special/chirimen";

	public const string ChirimonDetailInfo_Amount = "ぜんぶで：{0}匹";
	public const string AchievementPersent = "たっせい：{0}%";

	public const string Factory_Level = "こうじょうレベル：{0}";
	public const string Factory_Condition = "【じょうけん】";
	/// <summary>
	/// The argument order is reversed from NextEquipment: {0} is the red percent and {1} is the
	/// blue amount; for example, (40, 5000) gives
	/// ずかん&lt;color=red&gt;40%&lt;/color&gt;たっせい／&lt;color=blue&gt;5000えん&lt;/color&gt;.
	/// </summary>
	public const string Factory_OpenPrice = "ずかん<color=red>{0}%</color>たっせい／<color=blue>{1}えん</color>";

	public const string Record_TapCount = "{0}かい";
	/// <summary>
	/// The Humen and Cat constants hold identical text, so the two records render the same apart
	/// from their numbers.
	/// </summary>
	public const string Record_HumenDirectGetAmount = "{0}かいしゅう";
	public const string Record_CatDirectGetAmount = "{0}かいしゅう";
	public const string Record_ChirimonTotalCount = "ごうけい：{0}";
	/// <summary>
	/// {0} is the type count and {1} a blue percent; the ％ is a literal fullwidth character outside
	/// the format item.
	/// </summary>
	public const string Record_ChirimonTypeCount = "しゅるい：{0} <color=blue>{1}％</color>";

	/// <summary>
	/// Eleven share texts numbered 1 to 11. Each is a starred headline, then the same three
	/// \n-separated lines ending in the link; only the headline differs, and none contains a
	/// placeholder.
	/// </summary>
	public const string SNSContants_1 = "★もんすたあがいっぱい★\nねことこうじょうちょうのゆるゆるゲーム。\nちりめんをせんべつして、ストーリーをすすめよう。\n#ゆるねこ日和 #アプリ #放置 #ねこ #にゃんこ\nhttp://www.catgame.example/special/chirimen/";
	public const string SNSContants_2 = "★ちりめんだよ！にぼしじゃないよ！★\nねことこうじょうちょうのゆるゆるゲーム。\nちりめんをせんべつして、ストーリーをすすめよう。\n#ゆるねこ日和 #アプリ #放置 #ねこ #にゃんこ\nhttp://www.catgame.example/special/chirimen/";
	public const string SNSContants_3 = "★こうじょうちょうがくずすぎる★\nねことこうじょうちょうのゆるゆるゲーム。\nちりめんをせんべつして、ストーリーをすすめよう。\n#ゆるねこ日和 #アプリ #放置 #ねこ #にゃんこ\nhttp://www.catgame.example/special/chirimen/";
	public const string SNSContants_4 = "★あざといねこのかわいさ★\nねことこうじょうちょうのゆるゆるゲーム。\nちりめんをせんべつして、ストーリーをすすめよう。\n#ゆるねこ日和 #アプリ #放置 #ねこ #にゃんこ\nhttp://www.catgame.example/special/chirimen/";
	public const string SNSContants_5 = "★えいせいめん？フィクションだ★\nねことこうじょうちょうのゆるゆるゲーム。\nちりめんをせんべつして、ストーリーをすすめよう。\n#ゆるねこ日和 #アプリ #放置 #ねこ #にゃんこ\nhttp://www.catgame.example/special/chirimen/";
	public const string SNSContants_6 = "★べんきょうにもなる！…かも★\nねことこうじょうちょうのゆるゆるゲーム。\nちりめんをせんべつして、ストーリーをすすめよう。\n#ゆるねこ日和 #アプリ #放置 #ねこ #にゃんこ\nhttp://www.catgame.example/special/chirimen/";
	public const string SNSContants_7 = "★ねこがたくさん！あつｍ★\nねことこうじょうちょうのゆるゆるゲーム。\nちりめんをせんべつして、ストーリーをすすめよう。\n#ゆるねこ日和 #アプリ #放置 #ねこ #にゃんこ\nhttp://www.catgame.example/special/chirimen/";
	public const string SNSContants_8 = "★めざせちりめんますたー★\nねことこうじょうちょうのゆるゆるゲーム。\nちりめんをせんべつして、ストーリーをすすめよう。\n#ゆるねこ日和 #アプリ #放置 #ねこ #にゃんこ\nhttp://www.catgame.example/special/chirimen/";
	public const string SNSContants_9 = "★ねこのてもかりたい！かりた！★\nねことこうじょうちょうのゆるゆるゲーム。\nちりめんをせんべつして、ストーリーをすすめよう。\n#ゆるねこ日和 #アプリ #放置 #ねこ #にゃんこ\nhttp://www.catgame.example/special/chirimen/";
	public const string SNSContants_10 = "★ちりめんたべて、まんぞくさん★\nねことこうじょうちょうのゆるゆるゲーム。\nちりめんをせんべつして、ストーリーをすすめよう。\n#ゆるねこ日和 #アプリ #放置 #ねこ #にゃんこ\nhttp://www.catgame.example/special/chirimen/";
	public const string SNSContants_11 = "★どうも、じもとのいいおじさんです★\nねことこうじょうちょうのゆるゆるゲーム。\nちりめんをせんべつして、ストーリーをすすめよう。\n#ゆるねこ日和 #アプリ #放置 #ねこ #にゃんこ\nhttp://www.catgame.example/special/chirimen/";
}
