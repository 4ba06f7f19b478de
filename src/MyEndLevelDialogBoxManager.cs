using UnityEngine;

/// <summary>
/// Opens on a right answer. The first time a level is solved the player gets its reward
/// (coinToWin) and the level is saved as solved; a level solved again gives nothing.
/// </summary>
public class MyEndLevelDialogBoxManager : MyMessageDialogBoxManager 
{
	public MyQuestionManager QuestionManager;

	void OnEnable(){
		int coinWon = 0;
		if(!QuestionManager.VerifyIfSolvedLevelFromDB()){
			coinWon = MyPlayerPrefsManager.loadCoinToWin();
			MyPlayerPrefsManager.saveCoin(MyPlayerPrefsManager.loadCoin() + coinWon);
			QuestionManager.SaveNewSolvedLevelToDB();
		}
		MessageText = string.Format(Localization.Get("EndLevelMessage"), coinWon);
	}
}
