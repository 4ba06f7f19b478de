// The host's part: the scene that the Unity editor holds, built and wired as its inspector would wire it.
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Every root and screen is created inactive, and then the fields that managers read in Awake
	/// and OnEnable are wired. Only at the end are the roots switched on. This order lets each
	/// manager find its references already set when Unity first calls it.
	/// </summary>
	public static void Build()
	{
		// as the ad dashboard lists it
		FlurryAndroid.videoSpaces.Add(MyGameConstants.FLURRY_ID_VIDEO);

		GameObject gameManager = Root("GameManager");
		gameManager.AddComponent<MyGameManager>();

		// Each clip is loaded from Resources under Sounds/. MySoundManager carries
		// RequireComponent(AudioSource), so adding it also adds the AudioSource that its PlaySound
		// uses.
		GameObject soundManager = Root("SoundManager");
		MySoundManager sound = soundManager.AddComponent<MySoundManager>();
		sound.ClickSound = Clip("click");
		sound.LetterAddSound = Clip("letter_add");
		sound.LetterRemoveSound = Clip("letter_remove");
		sound.WrongAnswerSound = Clip("wrong_answer");
		sound.ShowLetterHintSound = Clip("show_letter_hint");
		sound.RemoveLetterHintSound = Clip("remove_letter_hint");

		// The three ad managers are linked both ways. The flurry manager receives the selector's
		// GameObject rather than the component.
		MyAdNetworkSelectManager adNetworkSelect = Root("AdNetworkSelectManager").AddComponent<MyAdNetworkSelectManager>();
		MyFlurryManager flurry = Root("FlurryManager").AddComponent<MyFlurryManager>();
		MyVideoAdManager videoAd = Root("VideoAdManager").AddComponent<MyVideoAdManager>();
		adNetworkSelect.FlurryManager = flurry;
		flurry.AdNetworkSelectManager = adNetworkSelect.gameObject;
		flurry.VideoAdManager = videoAd;
		videoAd.FlurryManager = flurry;

		GameObject uiRoot = Root("UI Root");
		// Display.Print walks this Camera, and MyScreensLoader.GetScreen searches it by path. So
		// each screen or dialog created below must carry exactly the name of its MyScreensEnum
		// value.
		GameObject camera = Child(uiRoot, "Camera", 0, 0);

		MyStartScreenManager start = Screen(camera, "StartScreen").AddComponent<MyStartScreenManager>();
		start.PlayButton = Button(start.gameObject, "PlayButton", 0, 0);
		start.MoreAppsButton = Button(start.gameObject, "MoreAppsButton", 0, -50);

		// This screen has no manager; it only needs to exist so that OpenSpecificScreen can find
		// it by name.
		Screen(camera, "ChooseCategoryScreen");

		MyChooseStageScreenManager chooseStage = Screen(camera, "ChooseStageScreen").AddComponent<MyChooseStageScreenManager>();
		// One button per line with cells 40 high puts the stage buttons in a single column
		// starting at y 200.
		chooseStage.Grid = Grid(chooseStage.gameObject, "Grid", 0, 200, 1, 40);
		chooseStage.StageButton_Prefab = Prefab("StageButton");
		chooseStage.StageButton_Prefab.AddComponent<UIButton>();
		// The manager reads these two labels with GetComponentsInChildren in hierarchy order, so
		// StageLabel must be added first to become labels[0]. SolvedLabel must come second to
		// become labels[1].
		Label(chooseStage.StageButton_Prefab, "StageLabel", 0, 0);
		Label(chooseStage.StageButton_Prefab, "SolvedLabel", 150, 0);

		MyPlayScreenManager play = BuildPlayScreen(camera);
		MyQuestionManager question = play.QuestionManager;
		videoAd.PlayScreenManager = play;
		BuildInAppAdScreen(camera);

		// the coin shop lies under the messages that it opens
		videoAd.WatchVideoButton = Button(Dialog(camera, "CoinShopDialogBox"), "WatchVideoButton", 0, 0);

		MyHintDialogBoxManager hint = Dialog(camera, "HintDialogBox").AddComponent<MyHintDialogBoxManager>();
		// All three icons share the spot (-100, 100). Display.Print keeps one entry per rounded
		// position, so at most one of them is printed.
		hint.SolveHintIcon = Child(hint.gameObject, "SolveHintIcon", -100, 100).AddComponent<UISprite>();
		hint.ShowLetterHintIcon = Child(hint.gameObject, "ShowLetterHintIcon", -100, 100).AddComponent<UISprite>();
		hint.RemoveLetterHintIcon = Child(hint.gameObject, "RemoveLetterHintIcon", -100, 100).AddComponent<UISprite>();
		hint.UILabelTitle = Label(hint.gameObject, "Title", 0, 100);
		hint.UILabelMessage = Message(hint.gameObject);
		// OK and Cancel sit side by side at y -100, so they print on one row with OK on the left.
		hint.OkButton = Button(hint.gameObject, "OkButton", -50, -100);
		hint.CancelButton = Button(hint.gameObject, "CancelButton", 50, -100);

		play.HintDialogBox = hint.gameObject;
		// One message dialog is shared by the play screen and the video manager. Whoever opens it
		// sets its text and its delegate first.
		play.MessageDialogBox = videoAd.MessageDialogBox = MessageDialog<MyMessageDialogBoxManager>(camera, "MessageDialogBox").gameObject;
		MyEndLevelDialogBoxManager endLevel = MessageDialog<MyEndLevelDialogBoxManager>(camera, "EndLevelDialogBox");
		MyEndStageDialogBoxManager endStage = MessageDialog<MyEndStageDialogBoxManager>(camera, "EndStageDialogBox");
		MyEndCategoryDialogBoxManager endCategory = MessageDialog<MyEndCategoryDialogBoxManager>(camera, "EndCategoryDialogBox");
		MyEndGameDialogBoxManager endGame = MessageDialog<MyEndGameDialogBoxManager>(camera, "EndGameDialogBox");
		// All four end dialogs share the play screen's MyQuestionManager, which they call in
		// OnEnable to save progress.
		endLevel.QuestionManager = endStage.QuestionManager = endCategory.QuestionManager = endGame.QuestionManager = question;
		play.EndLevelDialogBox = endLevel.gameObject;
		play.EndStageDialogBox = endStage.gameObject;
		play.EndCategoryDialogBox = endCategory.gameObject;
		play.EndGameDialogBox = endGame.gameObject;

		// The roots are activated from a copy of the list. Screens keep activeSelf false, so they
		// stay hidden until MyScreensLoader opens them.
		foreach (GameObject root in Host.roots.ToArray()) root.SetActive(true);
	}

	private static MyPlayScreenManager BuildPlayScreen(GameObject camera)
	{
		GameObject playScreen = Screen(camera, "PlayScreen");
		MyPlayScreenManager play = playScreen.AddComponent<MyPlayScreenManager>();
		// The question manager lives on the play screen object itself and is handed out through
		// play.QuestionManager to the end dialogs.
		play.QuestionManager = playScreen.AddComponent<MyQuestionManager>();
		play.CategoryLabel = Label(playScreen, "CategoryLabel", -200, 300);
		play.LevelLabel = Label(playScreen, "LevelLabel", 0, 300);
		play.CoinLabel = Label(playScreen, "CoinLabel", 200, 300);

		play.QuestionImagesFrame = Child(playScreen, "QuestionImagesFrame", 0, 250);
		for (int i = 0; i < 5; i++)
		{
			// The five clue buttons step 30 units down from the frame, at y 0, -30, -60, -90 and
			// -120. Each label is a child, so Print shows its text with the button's name in
			// brackets once the button has an onClick.
			play.CluesButtons[i] = Button(play.QuestionImagesFrame, "Clue" + (i + 1), 0, -30 * i);
			play.CluesLabels[i] = Label(play.CluesButtons[i], "ClueLabel", 0, 0);
		}

		GameObject answer = Child(playScreen, "Answer", -180, 50);
		// The three answer tables lie at y 0, -40 and -80 below Answer, so i = 1, 2 and 3 give 40
		// - 40i = 0, -40 and -80.
		for (int i = 1; i <= 3; i++) Child(answer, "TableAnswer" + i, 0, 40 - 40 * i).AddComponent<UITable>();
		play.btn_answer_back = Prefab("btn_answer_back");
		// An empty answer slot carries a "_" label, so a blank slot prints as _.
		Label(play.btn_answer_back, "Blank", 0, 0).text = "_";

		GameObject options = Child(Child(playScreen, "BottomBar", 0, -150), "Options", -180, 0);
		// The tile grid and the back-slot grid start at the same place with the same layout. Tile
		// i and its slot i therefore share one spot.
		GameObject gridOptions = Grid(options, "GridOptions", 0, 0, 9, 40);
		GameObject gridOptionsBack = Grid(options, "GridOptionsBack", 0, 0, 9, 40);
		// The loop runs to the length of OptionButtons, and OptionBacks is indexed the same way,
		// so it needs at least as many entries.
		for (int i = 0; i < play.OptionButtons.Length; i++)
		{
			play.OptionBacks[i] = Child(gridOptionsBack, "OptionBack" + i, 0, 0);
			play.OptionButtons[i] = Button(gridOptions, "Option" + i, 0, 0);
			play.OptionButtons[i].AddComponent<MyOptionButton>();
			Label(play.OptionButtons[i], "Letter", 0, 0);
		}

		// The four hint buttons form one row at y -250, spaced 100 apart from x -150 to 150.
		play.HintsButton = Button(playScreen, "HintsButton", -150, -250);
		play.SolveHintButton = Button(playScreen, "SolveHintButton", -50, -250);
		play.ShowLetterHintButton = Button(playScreen, "ShowLetterHintButton", 50, -250);
		play.RemoveLetterHintButton = Button(playScreen, "RemoveLetterHintButton", 150, -250);
		return play;
	}

	private static void BuildInAppAdScreen(GameObject camera)
	{
		MyInAppAdManager inAppAd = Screen(camera, "InAppAdScreen").AddComponent<MyInAppAdManager>();
		GameObject scrollview = Child(inAppAd.gameObject, "Scrollview", 0, 0);
		scrollview.AddComponent<UIScrollBar>();
		Grid(scrollview, "Grid", 0, 200, 1, 60);
		// Both status labels sit at (0, 250). Print keeps one entry per position, so at most one
		// of them is printed there.
		inAppAd.lbl_verifyInternet = Label(inAppAd.gameObject, "lbl_verifyInternet", 0, 250).gameObject;
		inAppAd.lbl_verifyInternet.GetComponent<UILabel>().text = "Comprueba tu conexión a Internet";
		inAppAd.lbl_loading = Label(inAppAd.gameObject, "lbl_loading", 0, 250).gameObject;
		inAppAd.lbl_loading.GetComponent<UILabel>().text = "Cargando...";
		inAppAd.BackButton = Button(inAppAd.gameObject, "BackButton", 0, -250);

		// This is the template for each entry in the more-apps list. It holds three labels, an
		// icon texture, and a check sprite assigned to checkImage.
		GameObject prefab = inAppAd.LblAdOrder_Prefab = Prefab("InAppAdButton");
		prefab.AddComponent<UIButton>();
		Label(prefab, "Order", -200, 0);
		Label(prefab, "Name", -150, 0);
		Label(prefab, "Description", 0, 0);
		Child(prefab, "Icon", -180, 0).AddComponent<UITexture>();
		prefab.AddComponent<MyInAppAdButtonManager>().checkImage = Child(prefab, "Check", 200, 0).AddComponent<UISprite>();
	}

	private static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		// inactive until the whole scene is built and wired
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// A prefab gets no parent, so it never appears under the Camera that Print walks. The screens
	/// copy it with NGUITools.AddChild.
	/// </summary>
	private static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		Host.MakePrefab(go);
		return go;
	}

	/// <summary>
	/// The position is local, so a child's printed place is the sum of its parents' offsets. For
	/// example, Options sits at (-180, -150) on screen: BottomBar at (0, -150) plus Options at
	/// (-180, 0).
	/// </summary>
	private static GameObject Child(GameObject parent, string name, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// The screen stays hidden when its roots are switched on, until MyScreensLoader opens it with
	/// SetActive(true).
	/// </summary>
	private static GameObject Screen(GameObject camera, string name)
	{
		GameObject go = Child(camera, name, 0, 0);
		go.SetActive(false);
		return go;
	}

	private static GameObject Dialog(GameObject camera, string name) { return Screen(camera, name); }

	/// <summary>
	/// The message label and OK button are set before activation. The base class's Awake hooks
	/// OkButton, and the MessageText setter writes to UILabelMessage.
	/// </summary>
	private static T MessageDialog<T>(GameObject camera, string name) where T : MyMessageDialogBoxManager
	{
		T manager = Dialog(camera, name).AddComponent<T>();
		manager.UILabelMessage = Message(manager.gameObject);
		manager.OkButton = Button(manager.gameObject, "OkButton", 0, -100);
		return manager;
	}

	private static UILabel Message(GameObject dialog)
	{
		UILabel message = Label(dialog, "Message", 0, 0);
		message.fontSize = 24;
		message.gameObject.AddComponent<MyLabel_Font_Message>();
		return message;
	}

	private static UILabel Label(GameObject parent, string name, float x, float y)
	{
		return Child(parent, name, x, y).AddComponent<UILabel>();
	}

	/// <summary>
	/// A UIButton alone does not make the object tappable for Display. It also needs a
	/// UIEventListener whose onClick a manager sets.
	/// </summary>
	private static GameObject Button(GameObject parent, string name, float x, float y)
	{
		GameObject go = Child(parent, name, x, y);
		go.AddComponent<UIButton>();
		return go;
	}

	/// <summary>
	/// maxPerLine is the count of cells per row, and cellHeight is the spacing between rows.
	/// </summary>
	private static GameObject Grid(GameObject parent, string name, float x, float y, int maxPerLine, float cellHeight)
	{
		GameObject go = Child(parent, name, x, y);
		UIGrid grid = go.AddComponent<UIGrid>();
		grid.maxPerLine = maxPerLine;
		grid.cellHeight = cellHeight;
		return go;
	}

	private static AudioClip Clip(string name)
	{
		// Resources.Load gives null for a missing path, and the cast keeps that null.
		return (AudioClip)Resources.Load("Sounds/" + name, typeof(AudioClip));
	}
}
