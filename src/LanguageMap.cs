/*
 * Holds a fixed table of UI texts in English and Chinese, keyed by integer ids 1 to 28. Init fills
 * the table and GetWord reads it. Word is the pair of texts for one id. Until Init has run,
 * GetWord returns null for every id. Init can run only once, because Dictionary.Add throws on a
 * key that is already present.
 */
using System.Collections.Generic;

/// <summary>
/// Text of one entry in both languages; either field may contain line breaks or a literal
/// {NeedStar} placeholder.
/// </summary>
public class Word {
	public string english;
	public string chinese;
}

public class LanguageMap : Singleton<LanguageMap> {

	/// <summary>
	/// After Init, the keys run without gaps from 1 to 28.
	/// </summary>
	Dictionary<int, Word> map = new Dictionary<int, Word>();


	/// <summary>
	/// Scratch reference used while filling the table. After Init it points at the same object as
	/// id 28, so changing it changes that entry.
	/// </summary>
	public Word tempWord;

	public void Init() {
		// Each entry needs a new Word because the dictionary stores references. Reusing one object
		// would make every id show the last text written.
		tempWord = new Word();
		tempWord.chinese = "阿努比斯";
		tempWord.english = "Anubis";
		map.Add(1, tempWord);

		tempWord = new Word();
		tempWord.english = "Duang";
		tempWord.chinese = "功夫";
		map.Add(2, tempWord);

		tempWord = new Word();
		tempWord.english = "Ninja";
		tempWord.chinese = "忍者";
		map.Add(3, tempWord);

		tempWord = new Word();
		tempWord.english = "Demon King";
		tempWord.chinese = "大魔王";
		map.Add(4, tempWord);


		tempWord = new Word();
		tempWord.english = "Theme park";
		tempWord.chinese = "主题公园";
		map.Add(5, tempWord);



		tempWord = new Word();
		tempWord.english = "Language";
		tempWord.chinese = "语言";
		map.Add(6, tempWord);

		tempWord = new Word();
		tempWord.english = "Sound : Off";
		tempWord.chinese = "声音：关";
		map.Add(7, tempWord);

		tempWord = new Word();
		tempWord.english = "Sound : On";
		tempWord.chinese = "声音：开";
		map.Add(8, tempWord);

		tempWord = new Word();
		tempWord.english = "LeaderBoard";
		tempWord.chinese = "排行榜";
		map.Add(9, tempWord);

		tempWord = new Word();
		tempWord.english = "Achievements";
		tempWord.chinese = "成就";
		map.Add(10, tempWord);

		tempWord = new Word();
		tempWord.english = "Contact us";
		tempWord.chinese = "联系我们";
		map.Add(11, tempWord);

		tempWord = new Word();
		tempWord.english = "Restore";
		tempWord.chinese = "恢复购买";
		map.Add(12, tempWord);


		tempWord = new Word();
		// Id 13 is a multi-line block laid out with \n separators, and the two language versions
		// do not have the same number of lines.
		tempWord.english = "Developed by \n\nExample Studio\n\n\nUI Design\n\nAlex Doe\n\n\nEmail: contact@studio.example\n\n\nSpecial Thanks\n\nSam Roe\nJo Poe";
		tempWord.chinese = "Developed by \n\nExample Studio\n\n\nUI设计\n\nAlex Doe\n\n\n电子邮件: contact@studio.example\n\nqq群: 000000000\n\n\n特别鸣谢\n\nSam Roe\nJo Poe";
		map.Add(13, tempWord);

		tempWord = new Word();
		tempWord.english = "Hold";
		tempWord.chinese = "按住";
		map.Add(14, tempWord);

		//弹框
		tempWord = new Word();
		tempWord.english = "Watch a video to unlock it temporarily";
		// {NeedStar} is left in the text as written; this class never replaces it.
		tempWord.chinese = "嘿！你还没有解锁此关卡哦！收集{NeedStar}颗星解锁关卡，观看一段视频可以临时解锁！";
		map.Add(15, tempWord);
		tempWord = new Word();
		tempWord.english = "Collect {NeedStar} Stars to Unlock";
		tempWord.chinese = "收集{NeedStar}颗星星永久解锁";
		map.Add(16, tempWord);
		tempWord = new Word();
		tempWord.english = "Unlock";
		tempWord.chinese = "临时解锁";
		map.Add(17, tempWord);
		tempWord = new Word();
		// Ids 18 and 25 share the same English text but have different Chinese texts.
		tempWord.english = "Loading...";
		tempWord.chinese = "广告正在加载 ...";
		map.Add(18, tempWord);

		//提示框
		tempWord = new Word();
		tempWord.english = "Get 10 free";
		tempWord.chinese = "免费 +10 生命";
		map.Add(19, tempWord);

		tempWord = new Word();
		tempWord.english = "Unlimited life";
		tempWord.chinese = "购买无限生命";
		map.Add(20, tempWord);

		tempWord = new Word();
		tempWord.english = "Start";
		tempWord.chinese = "开始游戏";
		map.Add(21, tempWord);

		tempWord = new Word();
		tempWord.english = "Wait a moment you will get 10 lifes";
		tempWord.chinese = "生命将在3分钟后恢复";
		map.Add(22, tempWord);

		tempWord = new Word();
		tempWord.english = "Restart";
		tempWord.chinese = "重新开始";
		map.Add(23, tempWord);

		tempWord = new Word();
		tempWord.english = "Get life";
		tempWord.chinese = "获取生命";
		map.Add(24, tempWord);

		tempWord = new Word();
		tempWord.english = "Loading...";
		tempWord.chinese = "加载中...";
		map.Add(25, tempWord);

		tempWord = new Word();
		tempWord.english = "Restore Success";
		tempWord.chinese = "购买成功";
		map.Add(26, tempWord);

		tempWord = new Word();
		tempWord.english = "Purchase failed";
		tempWord.chinese = "交易失败";
		map.Add(27, tempWord);


		tempWord = new Word();
		tempWord.english = "Rate";
		tempWord.chinese = "去评论";
		map.Add(28, tempWord);

	}

	/// <summary>
	/// Returns the stored Word itself, so a caller that edits its fields edits the table. Ids never
	/// added, such as 0, negatives or anything above 28, give null.
	/// </summary>
	public Word GetWord(int id) {
		if (map.ContainsKey(id)) {
			return map[id];
		}
		return null;
	}

}
