/*
 * Every time the stage screen opens, the old buttons are destroyed and one button per stage in the
 * chosen category is copied from the prefab. A tap then stores that stage and its last played
 * level before opening the play screen.
 */
using UnityEngine;

/// <summary>
/// One button per stage of the category to play, named PREFIX_STAGE_BUTTON_ID + stage, showing the
/// stage and its solved/total levels. A stage starts at its last played level.
/// </summary>
public class MyChooseStageScreenManager : MonoBehaviour {

	public GameObject Grid;
	public GameObject StageButton_Prefab;

	void OnEnable(){
		// The loop relies on NGUITools.Destroy detaching the child at once. A delayed destroy
		// alone would leave childCount unchanged.
		while(Grid.transform.childCount > 0){
			NGUITools.Destroy(Grid.transform.GetChild(0).gameObject);
		}

		int category = MyPlayerPrefsManager.loadCategoryToPlay();
		int numberOfStages = MyDatabaseManager.LoadNumberOfStagesFromDB(category);
		for(int stage = 1; stage <= numberOfStages; stage++){
			GameObject stageButton = NGUITools.AddChild(Grid, StageButton_Prefab);
			// The prefix is added to the stage number, and the sum becomes the button's name.
			// StageButtonOnClick parses that name back and subtracts the prefix.
			stageButton.name = (MyGameConstants.PREFIX_STAGE_BUTTON_ID + stage).ToString();

			UILabel[] labels = stageButton.GetComponentsInChildren<UILabel>();
			labels[0].text = Localization.Get("Stage") + " " + stage;
			labels[1].text = MyDatabaseManager.GetNumberOfSolvedLevelFromDB(category, stage) + "/" + MyDatabaseManager.LoadNumberOfLevelsFromDB(category, stage);

			UIEventListener.Get(stageButton).onClick = StageButtonOnClick;
		}
		Grid.GetComponent<UIGrid>().Reposition();
	}

	private void StageButtonOnClick(GameObject receivedGO){
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();

		int category = MyPlayerPrefsManager.loadCategoryToPlay();
		int stage = int.Parse(receivedGO.name) - MyGameConstants.PREFIX_STAGE_BUTTON_ID;
		MyPlayerPrefsManager.saveStageToPlay(stage);
		// The level comes from LoadLastPlayLevelFromDB, which gives 1 for a stage never played.
		MyPlayerPrefsManager.saveLevelToPlay(MyDatabaseManager.LoadLastPlayLevelFromDB(category, stage));
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().OpenSpecificScreen(MyScreensEnum.PlayScreen);
	}
}
