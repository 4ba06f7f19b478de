/*
 * Each time this dialog opens, it records the category as solved and adds COIN_SOLVE_CATEGORY
 * coins. It then shows the message with that amount filled in.
 */
using UnityEngine;

public class MyEndCategoryDialogBoxManager : MyMessageDialogBoxManager 
{
	public MyQuestionManager QuestionManager;

	void OnEnable(){
		QuestionManager.SaveNewSolvedCategoryToDB();
		MyPlayerPrefsManager.saveCoin(MyPlayerPrefsManager.loadCoin() + MyGameConstants.COIN_SOLVE_CATEGORY);
		MessageText = string.Format(Localization.Get("EndCategoryMessage"), MyGameConstants.COIN_SOLVE_CATEGORY);
	}
}
