/*
 * Each time this dialog opens, it records the game as solved and shows the end-of-game message.
 */
using UnityEngine;

public class MyEndGameDialogBoxManager : MyMessageDialogBoxManager 
{
	public MyQuestionManager QuestionManager;

	void OnEnable(){
		QuestionManager.SaveNewSolvedGameToDB();
		MessageText = Localization.Get("EndGameMessage");
	}
}
