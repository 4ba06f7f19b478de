/*
 * Runs the play screen of a letter-picking word puzzle. Each time the object is enabled it reads
 * the category, stage and level from player prefs and has the question manager load that question.
 * It then rebuilds the answer slots and the option letter buttons, and replays the option states
 * saved earlier. Tapping a letter moves its button between its home spot and an answer slot, keeps
 * the question manager's parallel arrays in step, and then checks the answer. Coin-priced hints
 * change the same arrays. The shared clickDisabled flag blocks taps and hints while setup or the
 * solve sequence runs, and end-level and end-stage dialogs pick what plays next.
 */
using UnityEngine;
using System.Collections;

public class MyPlayScreenManager : MonoBehaviour {

	public UILabel 		CoinLabel;
	public UILabel 		CategoryLabel;
	public UILabel 		LevelLabel;

	/// <summary>
	/// The five clue slots use indices 0..4, matched one to one with the handlers wired in Awake.
	/// CluesActivations records which clues are revealed and is passed whole to saveCluesState.
	/// </summary>
	public GameObject[] CluesButtons = new GameObject[5];
	public UILabel[] 	CluesLabels = new UILabel[5];
	public bool[] 		CluesActivations = new bool[5];


	/// <summary>
	/// Every one of the NumberOfOptions (18) entries must be assigned in the inspector, because
	/// Awake and resetOptionsAndApplyStoredStates index all of them.
	/// </summary>
	public GameObject[] OptionButtons = new GameObject[NumberOfOptions];
	public GameObject[] OptionBacks = new GameObject[NumberOfOptions];

	public GameObject	HintsButton;
	public GameObject	SolveHintButton;
	public GameObject	ShowLetterHintButton;
	public GameObject	RemoveLetterHintButton;

	public GameObject	QuestionImagesFrame;

	public GameObject	HintDialogBox;
	public GameObject	MessageDialogBox;
	public GameObject	EndLevelDialogBox;
	public GameObject	EndStageDialogBox;
	public GameObject	EndCategoryDialogBox;
	public GameObject	EndGameDialogBox;

	public GameObject	btn_answer_back;


	public MyQuestionManager QuestionManager;


	/// <summary>
	/// createAnswerFrame appends a row number (1, 2, 3…) to this prefix to find each answer row.
	/// The three full paths below are used only by destroyAnswerFrame.
	/// </summary>
	private string pathAnswer = "/UI Root/Camera/PlayScreen/Answer/TableAnswer";
	private string pathAnswer1 = "/UI Root/Camera/PlayScreen/Answer/TableAnswer1";
	private string pathAnswer2 = "/UI Root/Camera/PlayScreen/Answer/TableAnswer2";
	private string pathAnswer3 = "/UI Root/Camera/PlayScreen/Answer/TableAnswer3";
	/// <summary>
	/// Option buttons are looked up by child name under this grid. resetOptionsAndApplyStoredStates
	/// names each one PREFIX_OPTION_ID plus its index.
	/// </summary>
	private string pathOptions = "/UI Root/Camera/PlayScreen/BottomBar/Options/GridOptions";
	private string pathOptionsBack = "/UI Root/Camera/PlayScreen/BottomBar/Options/GridOptionsBack";

	private const int NumberOfOptions = 18;
	/// <summary>
	/// Row capacity, in slot units, that createAnswerFrame uses when wrapping answer words across
	/// rows.
	/// </summary>
	private static int numberOfLetterPerLine = 10;

	/// <summary>
	/// Duration of a letter move and the delay before a wrong-answer blink; pop-ups use a third of
	/// it. extraWaitTime pads each coroutine wait so one animation finishes before the next starts.
	/// </summary>
	private float moveDuration = 0.15f;
	private float extraWaitTime = 0.02f;

	/// <summary>
	/// Set while a question is being laid out, during the solve sequence and during VerifyAnswer.
	/// Letter taps and hint actions return early while it is true.
	/// </summary>
	private bool clickDisabled;

	//***************************
	//         MonoBehaviour
	//***************************
	void Awake(){
		Debug.Log ("MyPlayScreenManager Awake");
		// Handlers are attached once here. OnEnable can start many questions, and all of them
		// reuse these same buttons.
		UIEventListener.Get(HintsButton).onClick = HintsButtonOnClick;
		UIEventListener.Get(SolveHintButton).onClick = SolveHintButtonOnClick;
		UIEventListener.Get(ShowLetterHintButton).onClick = ShowLetterHintButtonOnClick;
		UIEventListener.Get(RemoveLetterHintButton).onClick = RemoveLetterHintButtonOnClick;



		// Every option button shares one handler; the tapped object tells which letter it is.
		for (int i = 0; i < NumberOfOptions; i++) {
			UIEventListener.Get(OptionButtons[i]).onClick = optionOnClick;	
		}

		UIEventListener.Get(CluesButtons[0]).onClick = CluesButtons1OnClick;
		UIEventListener.Get(CluesButtons[1]).onClick = CluesButtons2OnClick;
		UIEventListener.Get(CluesButtons[2]).onClick = CluesButtons3OnClick;
		UIEventListener.Get(CluesButtons[3]).onClick = CluesButtons4OnClick;
		UIEventListener.Get(CluesButtons[4]).onClick = CluesButtons5OnClick;
	}

	/// <summary>
	/// Rebuilds the clue panel and the level reward. The reward resets to COIN_SOLVE_LEVEL, then
	/// drops by COIN_MINUS_PER_CLUE for each clue already unlocked. Example: with clues 0 and 2
	/// unlocked, the reward is COIN_SOLVE_LEVEL minus two deductions.
	/// </summary>
	void InitializeClues(){

		MyPlayerPrefsManager.saveCoinToWin(MyGameConstants.COIN_SOLVE_LEVEL);
		// Marking clue one before the loop means it is always shown and always counted as a
		// deduction from the reward.
		QuestionManager.cluesStatesArray[0] = 1; // add one free Clue
		for (int i = 0; i < 5; i++) {
			// if already unlocked
			if (QuestionManager.cluesStatesArray[i] == 1) {
				CluesActivations [i] = true;
				CluesButtons [i].GetComponent<UIButton> ().isEnabled = false;
				CluesLabels [i].text = QuestionManager.cluesArray [i];

				MyPlayerPrefsManager.saveCoinToWin(MyPlayerPrefsManager.loadCoinToWin() - MyGameConstants.COIN_MINUS_PER_CLUE);
			}
			else{
			// if still locked
				CluesActivations[i] = false;
				CluesButtons[i].GetComponent<UIButton>().isEnabled = true;
				CluesLabels[i].text = Localization.Get("TapForClue");
			}
		}
	}
			
	/// <summary>
	/// Reveals clue one, disables its button so it can't be bought twice, lowers the pending reward
	/// and saves the whole activation array. The next four handlers do the same for indices 1 to 4.
	/// </summary>
	private void CluesButtons1OnClick(GameObject receivedGO){
		GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundClick ();
		CluesActivations [0] = true;
		CluesLabels [0].text = QuestionManager.cluesArray [0]; 
		receivedGO.GetComponent<UIButton> ().isEnabled = false;
		MyPlayerPrefsManager.saveCoinToWin (MyPlayerPrefsManager.loadCoinToWin () - MyGameConstants.COIN_MINUS_PER_CLUE);
		QuestionManager.saveCluesState (CluesActivations);
	}

	private void CluesButtons2OnClick(GameObject receivedGO){
		GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundClick ();
		MyPlayerPrefsManager.saveCoinToWin (MyPlayerPrefsManager.loadCoinToWin () - MyGameConstants.COIN_MINUS_PER_CLUE); 
		CluesActivations [1] = true;
		CluesLabels [1].text = QuestionManager.cluesArray [1]; 
		receivedGO.GetComponent<UIButton> ().isEnabled = false;
		QuestionManager.saveCluesState (CluesActivations);
	}

	private void CluesButtons3OnClick(GameObject receivedGO){
		GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundClick ();
		MyPlayerPrefsManager.saveCoinToWin (MyPlayerPrefsManager.loadCoinToWin () - MyGameConstants.COIN_MINUS_PER_CLUE); 
		CluesActivations [2] = true;
		CluesLabels [2].text = QuestionManager.cluesArray [2]; 
		receivedGO.GetComponent<UIButton> ().isEnabled = false;
		QuestionManager.saveCluesState (CluesActivations);
	}

	private void CluesButtons4OnClick(GameObject receivedGO){
		GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundClick ();
		MyPlayerPrefsManager.saveCoinToWin (MyPlayerPrefsManager.loadCoinToWin () - MyGameConstants.COIN_MINUS_PER_CLUE); 
		CluesActivations [3] = true;
		CluesLabels [3].text = QuestionManager.cluesArray [3]; 
		receivedGO.GetComponent<UIButton> ().isEnabled = false;
		QuestionManager.saveCluesState (CluesActivations);
	}

	private void CluesButtons5OnClick(GameObject receivedGO){
		GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundClick ();
		MyPlayerPrefsManager.saveCoinToWin (MyPlayerPrefsManager.loadCoinToWin () - MyGameConstants.COIN_MINUS_PER_CLUE); 
		CluesActivations [4] = true;
		CluesLabels [4].text = QuestionManager.cluesArray [4]; 
		receivedGO.GetComponent<UIButton> ().isEnabled = false;
		QuestionManager.saveCluesState (CluesActivations);
	}

	/// <summary>
	/// Hint button visibility is applied once, from the saved setting, without animation.
	/// </summary>
	void Start(){
		ShowOrHideHintButtons ();
	}
	/// <summary>
	/// Each time the screen is enabled, it refreshes the coin count and starts the current question
	/// from scratch.
	/// </summary>
	void OnEnable(){	
		RefreshCoinText ();
		StartQuestion ();
	}

	/// <summary>
	/// Blocks clicks at once; they stay blocked until resetOptionsAndApplyStoredStates finishes
	/// setting up the letters.
	/// </summary>
	void StartQuestion(){
		
		clickDisabled = true;

		int category = MyPlayerPrefsManager.loadCategoryToPlay();
		int stage = MyPlayerPrefsManager.loadStageToPlay();
		int level = MyPlayerPrefsManager.loadLevelToPlay();

		//Refreshes Coin, Category, Stage and Level labels
		RefreshCoinText();
		RefreshCategoryText();
		RefreshLevelText();

		// Records this level as the last one played before anything is shown.
		MyDatabaseManager.SaveLastPlayLevelToDB(category,stage,level);

		// Must come before showQuestion, because InitializeClues reads the clue arrays this call
		// fills.
		QuestionManager.loadQuestion(category, stage, level);
		showQuestion();
		ShowQuestionAnimation();
		// The layout runs as a coroutine, so StartQuestion returns before the answer slots and
		// letters exist.
		StartCoroutine(SerialTasks());
	}

	/// <summary>
	/// The order matters. Unity's Destroy only takes effect at the end of the frame, so
	/// destroyAnswerFrame yields a frame; this removes the old slots, which carry the same names as
	/// the new ones. Option states are replayed only after the new slots exist, so hint letters can
	/// move into them.
	/// </summary>
	IEnumerator SerialTasks(){
		yield return StartCoroutine(destroyAnswerFrame());
		yield return StartCoroutine(createAnswerFrame());
		// Not yielded, so SerialTasks ends while the option set-up keeps running.
		StartCoroutine(resetOptionsAndApplyStoredStates());
	}

	void ShowQuestionAnimation(){
		// Snaps the image frame to zero scale, then bounces it back to full size over 0.8 seconds.
		TweenScale tweenScale = TweenScale.Begin(QuestionImagesFrame, 0, new Vector3(0f,0f,0f));
		tweenScale.Play(true);
		tweenScale = TweenScale.Begin(QuestionImagesFrame, 0.8f, new Vector3(1f,1f,1f));
		tweenScale.method = UITweener.Method.BounceIn;
		tweenScale.delay = 0f;
		tweenScale.Play(true);
	}


	//***************************
	//         Clicks
	//***************************
	private void optionOnClick(GameObject receivedObj){

			// Taps are ignored while a question is being laid out or solved.
			if (clickDisabled) {
					return;
			}

			optionsOnClick_start(receivedObj);
	}


	/// <summary>
	/// Toggles one letter. A selected letter is found in its answer slot, that slot and its matrix
	/// entries are cleared, and it flies back to its home spot. A letter in neither state (a hint
	/// state) is ignored.
	/// </summary>
	private void optionsOnClick_start(GameObject receivedObj){
		MyOptionButton optionButton = receivedObj.GetComponentInChildren <MyOptionButton>();


		if(optionButton.isSELECTED()){

				for(int i = 0; i < QuestionManager.answerLength; i++){
					// Button ids are kept as strings and parsed on each comparison.
					if(QuestionManager.optionsInAnswer_IDs[i] == int.Parse(optionButton.id)){
						QuestionManager.optionsInAnswer_IDs[i] = -1;
						QuestionManager.optionsInAnswer_Texts[i] = string.Empty;

						// Turns the button id into its index. Example: id PREFIX_OPTION_ID+3 gives
						// index 3, and the button returns to the back named
						// PREFIX_OPTION_BACK_ID+3.
						int indexInMatrix = int.Parse(optionButton.id) - MyGameConstants.PREFIX_OPTION_ID;
						QuestionManager.options_answer_ids[indexInMatrix] = -1;
						QuestionManager.options_states[indexInMatrix] = MyOptionStatesEnum.NONSELECTED;

						optionButton.destinationWhenMove = (indexInMatrix + MyGameConstants.PREFIX_OPTION_BACK_ID).ToString();
						optionButton.state = MyOptionStatesEnum.NONSELECTED;
						optionButton.Move(moveDuration);
						GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundLetterRemove();
						return;
					}
				}
		}else if(optionButton.isNONSELECTED()){


				// A non-selected letter fills the first empty slot, scanning left to right, and
				// both sides of the link are recorded: the slot holds the option id, and the
				// option holds PREFIX_ANSWER_ID plus the slot index.
				for(int i = 0; i < QuestionManager.answerLength; i++){
					if(QuestionManager.optionsInAnswer_IDs[i] == -1){
						QuestionManager.optionsInAnswer_IDs[i] = int.Parse(optionButton.id);
						QuestionManager.optionsInAnswer_Texts[i] = optionButton.text;

						int indexInMatrix = int.Parse(optionButton.id) - MyGameConstants.PREFIX_OPTION_ID;
						QuestionManager.options_answer_ids[indexInMatrix] = MyGameConstants.PREFIX_ANSWER_ID + i;
						QuestionManager.options_states[indexInMatrix] = MyOptionStatesEnum.SELECTED;

						optionButton.destinationWhenMove = (MyGameConstants.PREFIX_ANSWER_ID + i).ToString();
						optionButton.state = MyOptionStatesEnum.SELECTED;
						optionButton.Move(moveDuration);
						GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundLetterAdd();
						// The answer is checked after every added letter, but VerifyAnswer only
						// judges once every slot is filled.
						VerifyAnswer();
						return;
					}
				}

				// Reached only when no slot is empty. The tap is refused, and the letters already
				// placed blink as a wrong answer.
				showIncorrectAnimation(moveDuration);
		}
	
	}



	/// <summary>
	/// Plays the wrong-answer sound and blinks every letter now sitting in an answer slot. Each
	/// letter is found by the option id stored for its slot.
	/// </summary>
	private void showIncorrectAnimation(float moveDuration){
		GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundWrongAnswer();

		for (int i=0; i < QuestionManager.answerLength; i++) {
			GameObject go = GameObject.Find(pathOptions+"/"+QuestionManager.optionsInAnswer_IDs[i]);
			StartCoroutine(blink (go, moveDuration));
		
		}

	}

	/// <summary>
	/// Waits waitTime so any move in progress can finish, then fades to invisible and back three
	/// times, 0.05 s per step: about 0.3 s after the wait.
	/// </summary>
	IEnumerator blink(GameObject go, float waitTime){
		yield return new WaitForSeconds (waitTime);
		for(int i=0; i<3; i++){
			TweenAlpha tween = TweenAlpha.Begin(go, 0.01f, 0f);
			tween.style = UITweener.Style.Once;
			tween.Play(true);
			yield return new WaitForSeconds(0.05f);
			tween = TweenAlpha.Begin(go, 0.01f, 1f);
			tween.style = UITweener.Style.Once;
			tween.Play(true);
			yield return new WaitForSeconds(0.05f);
		}
	}

	/// <summary>
	/// The first pass sets up the letters in use: of the 18 buttons, the first optionsLength are
	/// renamed, snapped onto their backs, given a letter and reset, and the rest shrink to nothing.
	/// The second pass replays the saved state of each letter, waiting between them so they animate
	/// one after another.
	/// </summary>
	IEnumerator resetOptionsAndApplyStoredStates(){

		for (int i = 0; i < NumberOfOptions; i++) {
			
			if(i < QuestionManager.optionsLength){
				OptionBacks[i].name = (MyGameConstants.PREFIX_OPTION_BACK_ID + i).ToString();
				TweenScale.Begin(OptionBacks[i], 0f, new Vector3(1f,1f,1f));
				OptionButtons[i].name = (MyGameConstants.PREFIX_OPTION_ID + i).ToString();
				// A zero-length transform tween snaps the button straight onto its back.
				TweenTransform.Begin(OptionButtons[i], 0f, OptionBacks[i].transform);

				UILabel label = OptionButtons[i].GetComponentInChildren<UILabel>();
				// Letter i of optionsInString becomes option i, so that string needs at least
				// optionsLength characters.
				label.text = QuestionManager.optionsInString.Substring(i,1);
				MyOptionButton optionButton = OptionButtons[i].GetComponentInChildren<MyOptionButton>();
				optionButton.reset();
				optionButton.id =  OptionButtons[i].name;
				optionButton.text = label.text;
				optionButton.state = MyOptionStatesEnum.NONSELECTED;
			}else{
				TweenScale.Begin(OptionButtons[i], 0f, new Vector3(0f,0f,0f));
				TweenScale.Begin(OptionBacks[i], 0f, new Vector3(0f,0f,0f));
			}


		}
		

		GameObject gridOptions = GameObject.Find (pathOptions);
		GameObject gridOptionsBack = GameObject.Find (pathOptionsBack);
		// Both grids are split into two rows. Example: 13 options give ceil(6.5) = 7 per line, so
		// rows of 7 and 6.
		gridOptions.GetComponent<UIGrid> ().maxPerLine =  (int)Mathf.Ceil(QuestionManager.optionsLength/2f);
		gridOptions.GetComponent<UIGrid> ().Reposition ();

		gridOptionsBack.GetComponent<UIGrid> ().maxPerLine = (int)Mathf.Ceil(QuestionManager.optionsLength/2f);
		gridOptionsBack.GetComponent<UIGrid> ().Reposition ();


		for (int i = 0; i < QuestionManager.optionsLength; i++) {

			MyOptionButton optionButton = OptionButtons[i].GetComponentInChildren<MyOptionButton>();
			// Saved show-letter hints move back into their stored slot and refill that slot's
			// arrays. Removed letters are only re-marked. Non-selected letters pop in. Any other
			// state falls to continue and gets neither a move nor a pop-up.
			switch(QuestionManager.options_states[i]){
				case MyOptionStatesEnum.HINT_SHOW_LETTER: 			
					optionButton.state = MyOptionStatesEnum.HINT_SHOW_LETTER;
					optionButton.destinationWhenMove = QuestionManager.options_answer_ids[i].ToString();
					optionButton.Move(moveDuration/2f);
					yield return new WaitForSeconds(moveDuration / 3f + extraWaitTime);
					// options_answer_ids holds PREFIX_ANSWER_ID plus the slot, so subtracting the
					// prefix gives the slot index.
					QuestionManager.optionsInAnswer_IDs[QuestionManager.options_answer_ids[i] - MyGameConstants.PREFIX_ANSWER_ID] = int.Parse(optionButton.name);
					QuestionManager.optionsInAnswer_Texts[QuestionManager.options_answer_ids[i] - MyGameConstants.PREFIX_ANSWER_ID] = optionButton.text;
					continue;
				case MyOptionStatesEnum.HINT_REMOVE_LETTER:
					optionButton.state = MyOptionStatesEnum.HINT_REMOVE_LETTER;
					yield return new WaitForSeconds(moveDuration / 3f + extraWaitTime);
					continue;
				case MyOptionStatesEnum.NONSELECTED:
					break;
				default:
					continue;
			}

			// Each ordinary letter pops in, then waits about moveDuration/3 + extraWaitTime (about
			// 0.07 s) before the next.
			optionButton.state = MyOptionStatesEnum.NONSELECTED;
			optionButton.Popup(moveDuration/3, 0f);
			yield return new WaitForSeconds(moveDuration / 3f + extraWaitTime);
		}

		// Clicks are enabled first: VerifyAnswer skips its check while they are blocked, and the
		// solve sequence blocks them again until it ends.
		clickDisabled = false;
		//because hint show letter can solve the question, so need to verify it in this point of time after initialize all option states.
		VerifyAnswer();
		// When the question manager flags the question as solved, the solve sequence is played
		// again once the letters are laid out.
		if(QuestionManager.SolvedQuestion) StartCoroutine(startExecuteHintSolveQuestion());
	}

	/// <summary>
	/// Destroys every slot under each of the three answer rows; a row that can't be found is
	/// skipped.
	/// </summary>
	IEnumerator destroyAnswerFrame(){
		GameObject grid = GameObject.Find (pathAnswer1);
		if (grid) {
			foreach (Transform children in grid.transform) {
				Destroy (children.gameObject);
			}
		}

		grid = GameObject.Find (pathAnswer2);
		if (grid) {
			foreach (Transform children in grid.transform) {
				Destroy (children.gameObject);
			}
		}

		grid = GameObject.Find (pathAnswer3);
		if (grid) {
			foreach (Transform children in grid.transform) {
				Destroy (children.gameObject);
			}
		}
		yield return null;
	}

	/// <summary>
	/// Builds one slot per character of answerInString, word by word, across rows of
	/// numberOfLetterPerLine units. Every slot, letter or separator, is named PREFIX_ANSWER_ID plus
	/// a running counter, so slot numbers follow the answer string's character positions, spaces
	/// included. Separators are inactive and scaled 0.3 between words on one row, or 0 when a word
	/// starts a new row.
	/// </summary>
	IEnumerator createAnswerFrame(){
		Vector3 answerButtonScale = new Vector3 (0.7f,0.7f,1);
		Vector3 answerButtonSpaceScale = new Vector3 (0.3f,0.3f,1);
		Vector3 answerButtonSpaceAtEndOfLineScale = new Vector3 (0f,0f,1);

		string[] stringArray = QuestionManager.answerInString.Split (' ');
		int numberOfShownLetters = 0, gridNumber = 1;
		bool addSpace = false;
		bool newLine = false;
		int id_temp = 0;
		GameObject tableAnswer = GameObject.Find (pathAnswer + gridNumber);

		for (int i=0; i < stringArray.Length; i++) {
			int numberOfLettersOfWord = stringArray[i].Length;
			//****************************************************
			//if word is bigger than line then put it in new line
			if(numberOfLettersOfWord > numberOfLetterPerLine){
				if(addSpace){
					if(newLine){
						GameObject newButton = NGUITools.AddChild (tableAnswer, btn_answer_back);
						newButton.name = (id_temp + MyGameConstants.PREFIX_ANSWER_ID).ToString();
						newButton.transform.localScale = answerButtonSpaceAtEndOfLineScale;
						newButton.SetActive(false);
						id_temp ++;
						newLine=false;
					}else{
						GameObject newButton = NGUITools.AddChild (tableAnswer, btn_answer_back);
						newButton.transform.localScale = answerButtonSpaceScale;
						newButton.name = (id_temp + MyGameConstants.PREFIX_ANSWER_ID).ToString();
						newButton.SetActive(false);
						id_temp ++;
					}
				}

				for(int j = 0; j < numberOfLettersOfWord; j++){
					//if this is the end of the line then create a new grid
					if(numberOfLetterPerLine - numberOfShownLetters == 0){
						tableAnswer.GetComponent<UITable> ().Reposition();
						gridNumber++;
						tableAnswer = GameObject.Find (pathAnswer+gridNumber.ToString());
						numberOfShownLetters = 0;
					}

					GameObject newButton = NGUITools.AddChild (tableAnswer, btn_answer_back);
					newButton.name = (id_temp + MyGameConstants.PREFIX_ANSWER_ID).ToString();
					newButton.transform.localScale = answerButtonScale;

					id_temp ++;
					numberOfShownLetters++;
				}
				addSpace = true;
			//if there is enough room to put this word in this line then do it
			}else if(numberOfLetterPerLine - numberOfShownLetters >= numberOfLettersOfWord){
				
				numberOfShownLetters = numberOfShownLetters + numberOfLettersOfWord + 1;

				if(addSpace){
					if(newLine){
						GameObject newButton = NGUITools.AddChild (tableAnswer, btn_answer_back);
						newButton.name = (id_temp + MyGameConstants.PREFIX_ANSWER_ID).ToString();
						newButton.transform.localScale = answerButtonSpaceAtEndOfLineScale;
						newButton.SetActive(false);
						id_temp ++;
						newLine=false;
					}else{
						GameObject newButton = NGUITools.AddChild (tableAnswer, btn_answer_back);
						newButton.name = (id_temp + MyGameConstants.PREFIX_ANSWER_ID).ToString();
						newButton.transform.localScale = answerButtonSpaceScale;
						newButton.SetActive(false);
						id_temp ++;
					}
				}

				for(int j = 0; j < numberOfLettersOfWord; j++){
					GameObject newButton = NGUITools.AddChild (tableAnswer, btn_answer_back);
					newButton.name = (id_temp + MyGameConstants.PREFIX_ANSWER_ID).ToString();
					newButton.transform.localScale = answerButtonScale;
					id_temp ++;
				}
				addSpace = true;
			//if there is not access room to put the word in this grid then creates another one and put there
			}else{
				tableAnswer.GetComponent<UITable> ().Reposition();
				gridNumber++;
				tableAnswer = GameObject.Find (pathAnswer+gridNumber.ToString());
				numberOfShownLetters = 0;
				newLine=true;
				i--;
			}


		}

		// Each row is repositioned when it is left; this handles the last row.
		tableAnswer.GetComponent<UITable> ().Reposition();
		yield return null;
	}


	/// <summary>
	/// Fills the clue panel for the question just loaded.
	/// </summary>
	void showQuestion(){

		InitializeClues();

	}


	/// <summary>
	/// Called by the hint dialog with the player's choice. Coins are taken only if a letter was
	/// actually placed; the new option state is then saved and the answer checked, because a
	/// revealed letter can finish the word.
	/// </summary>
	private void executeHintShowLetter(bool execute){
		if(!execute) return;


		if(clickDisabled) return;



		int currentPlayerCoin = MyPlayerPrefsManager.loadCoin();

		// Not enough coins: a message dialog opens, and confirming it leads to the coin shop.
		if(currentPlayerCoin < MyGameConstants.COIN_HINT_SHOW_LETTER){
			MyMessageDialogBoxManager messageDialogBoxManager = MessageDialogBox.GetComponent<MyMessageDialogBoxManager>();
			messageDialogBoxManager.MessageText = Localization.Get("NoCoin");
			
			messageDialogBoxManager.dialogBoxDelegate = ShowCoinShop;
			GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.MessageDialogBox);
		}else{
			if(executeHintShowLetter_start()){
				MyPlayerPrefsManager.saveCoin(currentPlayerCoin - MyGameConstants.COIN_HINT_SHOW_LETTER);
				RefreshCoinText();
				QuestionManager.saveOptionsState();
				VerifyAnswer();
			}
		}
	}

	/// <summary>
	/// If every slot is full, the first wrong non-space letter is tapped out first to free a slot.
	/// Then the first empty slot is found, and an option with its expected character is moved
	/// there. A non-selected option is taken from its home spot; a selected one is pulled out of
	/// its other slot. Options in a hint state are skipped. Returns whether a letter moved.
	/// </summary>
	private bool executeHintShowLetter_start(){

		bool selectedAllOptions = QuestionManager.verifySelectedAllOptions();
		if(selectedAllOptions){
			for(int i=0; i < QuestionManager.answerLength; i++){
				if(!QuestionManager.optionsInAnswer_Texts[i].Equals(" ") && !QuestionManager.optionsInAnswer_Texts[i].Equals(QuestionManager.answerInString.Substring(i,1))){
					GameObject optionObject = GameObject.Find(pathOptions+"/"+QuestionManager.optionsInAnswer_IDs[i]);
					optionsOnClick_start(optionObject);
					break;
				}
			}
		}

		int indexEmptyAnswerSubstring = -1;
		for(int i = 0; i < QuestionManager.answerLength; i ++){
			if(QuestionManager.optionsInAnswer_Texts[i].Equals(string.Empty)){
				indexEmptyAnswerSubstring = i;
				break;
			}
		}

		// The character the answer expects at that empty slot.
		string stringToLookFor = QuestionManager.answerInString.Substring(indexEmptyAnswerSubstring,1);
		bool success=false;
		for(int i = 0; i < QuestionManager.optionsLength; i ++){
			
			if(QuestionManager.options_texts[i].Equals(stringToLookFor)){
				if(QuestionManager.options_states[i] == MyOptionStatesEnum.NONSELECTED){
					
					GameObject optionObject = GameObject.Find(pathOptions+"/"+(MyGameConstants.PREFIX_OPTION_ID + i));
					MyOptionButton optionButton = optionObject.GetComponentInChildren<MyOptionButton>();				
					QuestionManager.optionsInAnswer_IDs[indexEmptyAnswerSubstring] = int.Parse(optionButton.id);
					QuestionManager.optionsInAnswer_Texts[indexEmptyAnswerSubstring] = optionButton.text;
					QuestionManager.options_states[i] = MyOptionStatesEnum.HINT_SHOW_LETTER;
					QuestionManager.options_answer_ids[i] = MyGameConstants.PREFIX_ANSWER_ID + indexEmptyAnswerSubstring;
					// destinationWhenMove is the ID of optionsInAnswer
					optionButton.destinationWhenMove = (MyGameConstants.PREFIX_ANSWER_ID + indexEmptyAnswerSubstring).ToString();
					optionButton.Move(moveDuration);
					optionButton.state = MyOptionStatesEnum.HINT_SHOW_LETTER;
					success = true;
					break;
				}else if(QuestionManager.options_states[i] == MyOptionStatesEnum.SELECTED){

					GameObject optionObject = GameObject.Find(pathOptions+"/"+(MyGameConstants.PREFIX_OPTION_ID + i));
					MyOptionButton optionButton = optionObject.GetComponentInChildren<MyOptionButton>();

					// While a letter is selected, destinationWhenMove holds PREFIX_ANSWER_ID plus
					// its slot, so this recovers the slot it must leave.
					int answerIndex = int.Parse(optionButton.destinationWhenMove) - MyGameConstants.PREFIX_ANSWER_ID;
					QuestionManager.optionsInAnswer_IDs[answerIndex] = -1;
					QuestionManager.optionsInAnswer_Texts[answerIndex] = string.Empty;
					QuestionManager.options_states[i] = MyOptionStatesEnum.HINT_SHOW_LETTER;
					
					QuestionManager.options_answer_ids[i] = MyGameConstants.PREFIX_ANSWER_ID + indexEmptyAnswerSubstring;
					
					QuestionManager.optionsInAnswer_IDs[indexEmptyAnswerSubstring] = int.Parse(optionButton.id);
					QuestionManager.optionsInAnswer_Texts[indexEmptyAnswerSubstring] = optionButton.text;
					
					optionButton.state = MyOptionStatesEnum.HINT_SHOW_LETTER;
					optionButton.destinationWhenMove = (MyGameConstants.PREFIX_ANSWER_ID + indexEmptyAnswerSubstring).ToString();
					
					optionButton.Move(moveDuration);

					success = true;
					break;
				}
			}

		}
		if (success) {
			GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundShowLetterHint ();
		}
		return success;
	}


	/// <summary>
	/// Same coin check as the show-letter hint. When no letter can be removed, no coins are taken
	/// and an "AllOptionsCorrect" message opens with no follow-up action.
	/// </summary>
	private void executeHintRemoveLetter(bool execute){
		if(!execute) return;

		if(clickDisabled) return;

		int currentPlayerCoin = MyPlayerPrefsManager.loadCoin();

		if(currentPlayerCoin < MyGameConstants.COIN_HINT_REMOVE_LETTER){

			MyMessageDialogBoxManager messageDialogBoxManager = MessageDialogBox.GetComponent<MyMessageDialogBoxManager>();
			messageDialogBoxManager.MessageText = Localization.Get("NoCoin");

			messageDialogBoxManager.dialogBoxDelegate = ShowCoinShop;
			GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.MessageDialogBox);
		}else{
			if(executeHintRemoveLetter_start()){
				MyPlayerPrefsManager.saveCoin(currentPlayerCoin - MyGameConstants.COIN_HINT_REMOVE_LETTER);
				RefreshCoinText();
				QuestionManager.saveOptionsState();
			}else{
				MyMessageDialogBoxManager messageDialogBoxManager = MessageDialogBox.GetComponent<MyMessageDialogBoxManager>();
				messageDialogBoxManager.MessageText = Localization.Get("AllOptionsCorrect");
				
				messageDialogBoxManager.dialogBoxDelegate = null;
				GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.MessageDialogBox);
			}
		}
	}

	/// <summary>
	/// Scans the options in order and removes at most one: the first non-selected or selected
	/// letter that appears nowhere in the answer. A selected one also frees its slot. It is marked
	/// HINT_REMOVE_LETTER and its slot link cleared. Returns false when every remaining letter
	/// occurs in the answer.
	/// </summary>
	public bool executeHintRemoveLetter_start(){
		for(int i = 0; i < QuestionManager.optionsLength; i++){
			// found means "not in the answer": it starts true and turns false on the first match.
			// Example: for answer "CAT", option "X" stays true and is removed; option "A" turns
			// false.
			bool found = true;
			if(QuestionManager.options_states[i] == MyOptionStatesEnum.NONSELECTED || QuestionManager.options_states[i] == MyOptionStatesEnum.SELECTED){

				for(int j = 0; j < QuestionManager.answerLength; j ++){
					string stringToSearchOption = QuestionManager.answerInString.Substring(j,1);
					if(QuestionManager.options_texts[i].Equals(stringToSearchOption)){
						found = false;
						break;
					}
				}
				
				
				if(found){
					GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundRemoveLetterHint ();
					if(QuestionManager.options_states[i] == MyOptionStatesEnum.SELECTED){
						int answerIndex = QuestionManager.options_answer_ids[i] - MyGameConstants.PREFIX_ANSWER_ID;
						QuestionManager.optionsInAnswer_IDs[answerIndex] = -1;
						QuestionManager.optionsInAnswer_Texts[answerIndex] = string.Empty;
					}
					
					QuestionManager.options_states[i] = MyOptionStatesEnum.HINT_REMOVE_LETTER;
					QuestionManager.options_answer_ids[i] = -1;
					
					GameObject optionObject = GameObject.Find(pathOptions+"/"+(MyGameConstants.PREFIX_OPTION_ID + i));
					MyOptionButton optionButton = optionObject.GetComponentInChildren<MyOptionButton>();
					optionButton.state = MyOptionStatesEnum.HINT_REMOVE_LETTER;

					return true;
				}
			}

		}
		return false;
	}


	/// <summary>
	/// Takes the coins, saves the solve-hint flag, then plays the solve sequence. If any of those
	/// steps throws, the end-level dialog is shown directly.
	/// </summary>
	private void executeHintSolveQuestion(bool execute){

		if(!execute) return;

		if(clickDisabled) return;

		int currentPlayerCoin = MyPlayerPrefsManager.loadCoin();
		
		if(currentPlayerCoin < MyGameConstants.COIN_HINT_SOLVE_QUESTION){
			MyMessageDialogBoxManager messageDialogBoxManager = MessageDialogBox.GetComponent<MyMessageDialogBoxManager>();
			messageDialogBoxManager.MessageText = Localization.Get("NoCoin");
			
			messageDialogBoxManager.dialogBoxDelegate = ShowCoinShop;
			GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.MessageDialogBox);
		}else{
			try{
				MyPlayerPrefsManager.saveCoin(currentPlayerCoin - MyGameConstants.COIN_HINT_SOLVE_QUESTION);
				RefreshCoinText();
				QuestionManager.saveSolveQuestionHint();
				StartCoroutine(startExecuteHintSolveQuestion());
			}catch(System.Exception){
				ShowEndLevelDialogBox();
			}
		}
	}

	/// <summary>
	/// Marks the screen busy and blocks clicks. The first pass taps out every letter the player
	/// placed, while letters placed by hints stay. The second pass fills each empty slot through
	/// executeHintShowLetter_start, which charges nothing itself. Waits between moves let each
	/// animation finish. The end-level dialog then opens without the answer being checked again.
	/// </summary>
	IEnumerator startExecuteHintSolveQuestion(){

		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().IsBusyCurrentScreenByScreen = true;
		
		clickDisabled = true;
		for(int i=0; i < QuestionManager.answerLength; i++){
			// Space slots and empty slots are skipped; only placed letters are looked up.
			if(!QuestionManager.optionsInAnswer_Texts[i].Equals(" ") && !QuestionManager.optionsInAnswer_Texts[i].Equals(string.Empty)){
					GameObject optionObject = GameObject.Find(pathOptions+"/"+QuestionManager.optionsInAnswer_IDs[i]);
					if(optionObject.GetComponent<MyOptionButton>().state == MyOptionStatesEnum.SELECTED){
						optionsOnClick_start(optionObject);
						if(i+1 < QuestionManager.answerLength){
							yield return new WaitForSeconds(moveDuration + extraWaitTime);
						}
					}	
			}
		}
		
		// Earlier empty slots were filled in earlier passes, so each call fills the first empty
		// slot, which is slot i.
		for(int i=0; i < QuestionManager.answerLength; i++){
			if(QuestionManager.optionsInAnswer_IDs[i] == -1){
				executeHintShowLetter_start();
				if(i+1 < QuestionManager.answerLength)
				yield return new WaitForSeconds(moveDuration + extraWaitTime);
			}
		}
		clickDisabled = false;
		
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().IsBusyCurrentScreenByScreen = false;

		ShowEndLevelDialogBox();
	}


	/// <summary>
	/// Runs only when clicks are allowed. It blocks clicks during the check so no tap or hint
	/// re-enters, then allows them again. This is why resetOptionsAndApplyStoredStates clears the
	/// flag before calling it.
	/// </summary>
	void VerifyAnswer(){

		if(!clickDisabled){
			clickDisabled = true;

			// The else belongs to the inner if, so an answer with empty slots is neither accepted
			// nor flagged as wrong.
			if(QuestionManager.verifySelectedAllOptions())
			if(QuestionManager.verifyAnswer()){
				ShowEndLevelDialogBox();
			}else{
				showIncorrectAnimation(moveDuration);
				
			}
			clickDisabled = false;
		}
		
	}

	/// <summary>
	/// The dialog calls SelectNextLevel when the player moves on.
	/// </summary>
	void ShowEndLevelDialogBox(){
		MyEndLevelDialogBoxManager endLevelDialogBoxManager = EndLevelDialogBox.GetComponent<MyEndLevelDialogBoxManager>();
		endLevelDialogBoxManager.dialogBoxDelegate = SelectNextLevel;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.EndLevelDialogBox);
	}

	/// <summary>
	/// If every level in the stage is solved and the stage isn't yet marked solved, the last played
	/// level resets to 1 and the end-stage dialog opens. Otherwise the last level of a stage
	/// returns to the previous screen, and any other level moves on to the next.
	/// </summary>
	void SelectNextLevel(){
		int currentStageNumberOfLevels = MyDatabaseManager.LoadNumberOfLevelsFromDB(QuestionManager.category, QuestionManager.stage);
		int currentNumberOfSolvedLevelFromDB = MyDatabaseManager.GetNumberOfSolvedLevelFromDB(QuestionManager.category, QuestionManager.stage);
		if(  ( currentNumberOfSolvedLevelFromDB >= currentStageNumberOfLevels)  &&  (!QuestionManager.VerifyIfSolvedStageFromDB())){
			MyDatabaseManager.SaveLastPlayLevelToDB(QuestionManager.category, QuestionManager.stage, 1); //starts next stage from lvel 1
			//go to the next stage
			ShowEndStageDialogBox();
			return;
		}

		//go to the next level if there is any left in this stage
		if(currentStageNumberOfLevels <= QuestionManager.level){
			MyDatabaseManager.SaveLastPlayLevelToDB(QuestionManager.category, QuestionManager.stage, 1); // starts next stage from lvel 1
			GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();
		}else{
			MyDatabaseManager.SaveLastPlayLevelToDB(QuestionManager.category, QuestionManager.stage, QuestionManager.level+1);
			MyPlayerPrefsManager.saveLevelToPlay(QuestionManager.level+1);
			// Starts the next question directly on this screen; OnEnable isn't involved.
			StartQuestion();
		}
	}

	/// <summary>
	/// The dialog calls SelectNextStage when the player moves on.
	/// </summary>
	void ShowEndStageDialogBox(){
		MyEndStageDialogBoxManager endStageDialogBoxManager = EndStageDialogBox.GetComponent<MyEndStageDialogBoxManager>();
		endStageDialogBoxManager.dialogBoxDelegate = SelectNextStage;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.EndStageDialogBox);
	}

	/// <summary>
	/// When every stage in the category is solved and the game isn't yet marked solved, the
	/// end-game dialog opens; otherwise the stage selection screen does.
	/// </summary>
	void SelectNextStage(){
	
		int numberOfStagesInCurrentCategory = MyDatabaseManager.LoadNumberOfStagesFromDB(QuestionManager.category);
		int currentNumberOfSolvedStagesFromDB = MyDatabaseManager.GetNumberOfSolvedStagesFromDB(QuestionManager.category);
		if(currentNumberOfSolvedStagesFromDB >= numberOfStagesInCurrentCategory && !QuestionManager.VerifyIfSolvedGameFromDB()){
			ShowEndGameDialogBox();
			return;
		}

		//go to stage selection screen
		GameObject.Find ("GameManager").GetComponent<MyScreensLoader> ().OpenSpecificScreen (MyScreensEnum.ChooseStageScreen);
		
	}

	void ShowEndCategoryDialogBox(){
		MyEndCategoryDialogBoxManager endCategoryDialogBoxManager = EndCategoryDialogBox.GetComponent<MyEndCategoryDialogBoxManager>();
		endCategoryDialogBoxManager.dialogBoxDelegate = SelectNextCategory;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.EndCategoryDialogBox);
	}

	/// <summary>
	/// Like SelectNextStage, but counts solved categories and falls back to the category selection
	/// screen.
	/// </summary>
	void SelectNextCategory(){
		
		int numberOfCategories = MyDatabaseManager.LoadNumberOfCategoriesFromDB();
		int currentNumberOfSolvedCategoriesFromDB = MyDatabaseManager.GetNumberOfSolvedCategoriesFromDB();
		if(currentNumberOfSolvedCategoriesFromDB >= numberOfCategories && !QuestionManager.VerifyIfSolvedGameFromDB()){
			ShowEndGameDialogBox();
			return;
		}

		//go to categories selection screen
		GameObject.Find ("GameManager").GetComponent<MyScreensLoader> ().OpenSpecificScreen (MyScreensEnum.ChooseCategoryScreen);
		
	}

	/// <summary>
	/// The dialog calls SelectNextGame, which returns to the start screen.
	/// </summary>
	void ShowEndGameDialogBox(){
		MyEndGameDialogBoxManager endGameDialogBoxManager = EndGameDialogBox.GetComponent<MyEndGameDialogBoxManager>();
		endGameDialogBoxManager.dialogBoxDelegate = SelectNextGame;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.EndGameDialogBox);
	}

	void SelectNextGame(){
		
		GameObject.Find ("GameManager").GetComponent<MyScreensLoader> ().OpenSpecificScreen (MyScreensEnum.StartScreen);
	}


	/// <summary>
	/// Target of the "NoCoin" message dialogs.
	/// </summary>
	void ShowCoinShop(){
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.CoinShopDialogBox);
	}


	/// <summary>
	/// Opens a confirmation dialog that shows the price. The dialog later calls
	/// executeHintSolveQuestion with the player's answer. The next two handlers do the same for the
	/// other hints.
	/// </summary>
	void SolveHintButtonOnClick(GameObject receivedGO){

		if(clickDisabled) return;

		GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundClick ();

		MyHintDialogBoxManager hintDialogBoxManager = HintDialogBox.GetComponent<MyHintDialogBoxManager>();
		hintDialogBoxManager.TitleText = Localization.Get("HintSolveTitle");
		// The price fills the placeholder in the localized message.
		hintDialogBoxManager.MessageText = string.Format(Localization.Get("HintSolveMessage"), MyGameConstants.COIN_HINT_SOLVE_QUESTION.ToString());
		hintDialogBoxManager.HintType = MyHintEnum.HINT_SOLVE_QUESTION;
		hintDialogBoxManager.dialogBoxDelegate = executeHintSolveQuestion;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.HintDialogBox);
	}

	void ShowLetterHintButtonOnClick(GameObject receivedGO){

		if(clickDisabled) return;

		GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundClick ();

		MyHintDialogBoxManager hintDialogBoxManager = HintDialogBox.GetComponent<MyHintDialogBoxManager>();
		hintDialogBoxManager.TitleText = Localization.Get("HintShowLetterTitle");
		hintDialogBoxManager.MessageText = string.Format(Localization.Get("HintShowLetterMessage"), MyGameConstants.COIN_HINT_SHOW_LETTER.ToString());
		hintDialogBoxManager.HintType = MyHintEnum.HINT_SHOW_LETTER;
		hintDialogBoxManager.dialogBoxDelegate = executeHintShowLetter;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.HintDialogBox);
	}

	void RemoveLetterHintButtonOnClick(GameObject receivedGO){

		if(clickDisabled) return;

		GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundClick ();

		MyHintDialogBoxManager hintDialogBoxManager = HintDialogBox.GetComponent<MyHintDialogBoxManager>();
		hintDialogBoxManager.TitleText = Localization.Get("HintRemoveLetterTitle");
		hintDialogBoxManager.MessageText = string.Format(Localization.Get("HintRemoveLetterMessage"), MyGameConstants.COIN_HINT_REMOVE_LETTER.ToString());
		hintDialogBoxManager.HintType = MyHintEnum.HINT_REMOVE_LETTER;
		hintDialogBoxManager.dialogBoxDelegate = executeHintRemoveLetter;
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenDialogBox(MyScreensEnum.HintDialogBox);
	}

	/// <summary>
	/// A saved setting of 0 means the hint buttons are shown. Each tap animates them to the other
	/// state and saves the new setting.
	/// </summary>
	void HintsButtonOnClick(GameObject receivedGO){
		GameObject.Find ("SoundManager").GetComponent<MySoundManager> ().PlaySoundClick ();

		if (MyPlayerPrefsManager.loadShowHintSetting() == 0) {
			HideButtonWithAnimation(SolveHintButton);
			HideButtonWithAnimation(ShowLetterHintButton);
			HideButtonWithAnimation(RemoveLetterHintButton);
			MyPlayerPrefsManager.saveShowHintSetting(1);
		}
		else {
			ShowButtonWithAnimation(SolveHintButton);
			ShowButtonWithAnimation(ShowLetterHintButton);
			ShowButtonWithAnimation(RemoveLetterHintButton);
			MyPlayerPrefsManager.saveShowHintSetting(0);
		}
	}

	/// <summary>
	/// Applies the saved setting at once, without animation.
	/// </summary>
	void ShowOrHideHintButtons(){
		if (MyPlayerPrefsManager.loadShowHintSetting() == 0) {
			SolveHintButton.SetActive(true);
			ShowLetterHintButton.SetActive(true);
			RemoveLetterHintButton.SetActive(true);
		}
		else {
			SolveHintButton.SetActive(false);
			ShowLetterHintButton.SetActive(false);
			RemoveLetterHintButton.SetActive(false);
		}
	}

	void ShowButtonWithAnimation(GameObject button){
		// The button is activated first so its tween can run; it then snaps to zero and bounces to
		// full size in 0.3 s.
		button.SetActive(true);
		TweenScale tween = TweenScale.Begin(button, 0, new Vector3(0f,0f,0f));

		tween.Play(true);
		tween = TweenScale.Begin(button, 300/1000f, new Vector3(1f,1f,1f));
		tween.method = UITweener.Method.BounceIn;
		tween.Play(true);

	}

	/// <summary>
	/// Shrinks the button over 0.3 s. When done, the tween calls DesactivateButton on this object
	/// by name, so the button ends up inactive rather than just invisible.
	/// </summary>
	void HideButtonWithAnimation(GameObject button) {
		TweenScale tween = TweenScale.Begin(button, 300/1000f, new Vector3(0f,0f,0f));
		tween.style = UITweener.Style.Once;
		tween.eventReceiver = gameObject;
		tween.method = UITweener.Method.BounceOut;
		// This string must match the method name below exactly.
		tween.callWhenFinished = "DesactivateButton";
		tween.Play (true);
	}

	/// <summary>
	/// Receives the finished tween and deactivates the object it animated.
	/// </summary>
	void DesactivateButton(UITweener tw){
		tw.gameObject.SetActive (false);
	
	}

	void RefreshCategoryText(){
		// This label shows the localized app name, not the category.
		CategoryLabel.text = Localization.Get("AppName");
	}

	void RefreshLevelText(){
		// Example: stage 2, level 5 shows the localized word for level followed by ": 2-5".
		LevelLabel.text = Localization.Get("Level") + ": " + MyPlayerPrefsManager.loadStageToPlay() +"-"+ MyPlayerPrefsManager.loadLevelToPlay();
	}

	/// <summary>
	/// Public, so other screens can refresh the coin count after changing it.
	/// </summary>
	public void RefreshCoinText(){
		CoinLabel.text = MyPlayerPrefsManager.loadCoin().ToString();
	}



}
