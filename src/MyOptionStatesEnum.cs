// Saved by name in optionsState, so the names must not change.
public enum MyOptionStatesEnum
{
	NONSELECTED,
	SELECTED,
	HINT_SHOW_LETTER,
	HINT_REMOVE_LETTER
}
