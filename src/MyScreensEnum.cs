// Each value names a child of "/UI Root/Camera".
public enum MyScreensEnum
{
	StartScreen,
	ChooseCategoryScreen,
	ChooseStageScreen,
	PlayScreen,
	InAppAdScreen,
	CoinShopDialogBox,
	HintDialogBox,
	MessageDialogBox,
	EndLevelDialogBox,
	EndStageDialogBox,
	EndCategoryDialogBox,
	EndGameDialogBox
}
