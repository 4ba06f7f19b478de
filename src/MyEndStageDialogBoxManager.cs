/*
 * Each time this dialog opens, it records the stage as solved and adds COIN_SOLVE_STAGE coins. It
 * then shows the message with that amount.
 */
using UnityEngine;

public class MyEndStageDialogBoxManager : MyMessageDialogBoxManager 
{
	public MyQuestionManager QuestionManager;

	void OnEnable(){
		QuestionManager.SaveNewSolvedStageToDB();
		MyPlayerPrefsManager.saveCoin(MyPlayerPrefsManager.loadCoin() + MyGameConstants.COIN_SOLVE_STAGE);
		MessageText = string.Format(Localization.Get("EndStageMessage"), MyGameConstants.COIN_SOLVE_STAGE);
	}
}
