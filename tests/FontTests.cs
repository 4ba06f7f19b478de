using UnityEngine;
using Xunit;

public class FontTests : GameTest
{
	[Fact]
	public void MessageFontsFollowTheLanguageAndTheOneFontLabelsKeepTheirs()
	{
		Start();
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.MessageDialogBox);
		GameObject dialog = GameObject.Find("MessageDialogBox");
		UILabel message = GameObject.Find("MessageDialogBox/Message").GetComponent<UILabel>();
		UILabel korean = Label(dialog, "KoreanLabel");
		korean.gameObject.AddComponent<MyLabel_Font_Message_Only_Korean>();
		UILabel latin = Label(dialog, "LatinLabel");
		latin.gameObject.AddComponent<MyLabel_Font_Message_Only_Latin>();
		float koreanY = latin.fontSize * MyGameConstants.FONT_MESSAGE_KOREAN_Y_CHANGE;

		foreach (string language in new[] { "Spanish", "Korean", "Spanish" })
		{
			Localization.language = language;
			bool isKorean = language == "Korean";
			Assert.Equal(isKorean ? MyGameConstants.FONT_MESSAGE_KOREAN : MyGameConstants.FONT_MESSAGE_LATIN, message.trueTypeFont.name);
			Assert.Equal(message.trueTypeFont.name + "/Font Material", message.material.name);
			Assert.Equal(isKorean ? message.fontSize * MyGameConstants.FONT_MESSAGE_KOREAN_Y_CHANGE : 0f, message.transform.localPosition.y, 3);
			Assert.Equal(MyGameConstants.FONT_MESSAGE_KOREAN, korean.trueTypeFont.name);
			Assert.Equal(koreanY, korean.transform.localPosition.y, 3);
			Assert.Equal(MyGameConstants.FONT_MESSAGE_LATIN, latin.trueTypeFont.name);
		}
	}

	private static UILabel Label(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<UILabel>();
	}
}
