/*
 * Prepares the game on launch. It grants starting coins on first run, builds the database
 * connection strings, copies bundled data files into writable storage, fixes the language, and
 * then hands control to MyScreensLoader to show the interface. The copies finish before
 * StartInterface is called because the copy methods block until done.
 */
using UnityEngine;
using System.IO;

[RequireComponent (typeof(MyScreensLoader))]
public class MyGameManager : MonoBehaviour 
{
	private void Start ()	
	{
		// Zero marks a first run. Saving 1 afterwards means the starting coins are granted only
		// once.
		if(MyPlayerPrefsManager.loadZeroIfFirstTime() == 0){
			MyPlayerPrefsManager.saveCoin (MyGameConstants.COIN_FIRST_TIME);
			MyPlayerPrefsManager.saveZeroIfFirstTime (1);
		}
		
		MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION = "URI=file:" + Application.persistentDataPath + "/" + MyGameConstants.FILE_QUESTION_NAME;
		MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE = "URI=file:" + Application.persistentDataPath + "/" + MyGameConstants.FILE_GAMESTATE_NAME;
		MyGameConstants.DB_CONNECTION_STRING_FILE_HINT = "URI=file:" + Application.persistentDataPath + "/" + MyGameConstants.FILE_HINT_NAME;
		MyGameConstants.DB_CONNECTION_STRING_FILE_CLUES = "URI=file:" + Application.persistentDataPath + "/" + MyGameConstants.FILE_CLUES_NAME;
		
		// The question file is overwritten on every start so it matches the bundled version. The
		// state, hint and clue files are copied only if absent, so existing copies are kept.
		CopyFile(MyGameConstants.FILE_QUESTION_NAME);
		
		CopyFileIfNoFile(MyGameConstants.FILE_GAMESTATE_NAME);
		CopyFileIfNoFile(MyGameConstants.FILE_HINT_NAME);
		CopyFileIfNoFile(MyGameConstants.FILE_CLUES_NAME);
		
		Localization.language = MyGameConstants.DEFAULT_LANGUAGE;
		MyPlayerPrefsManager.saveLanguage(MyGameConstants.DEFAULT_LANGUAGE);
		
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().StartInterface();
	}
	
	/// <summary>
	/// Reads through WWW because on Android the streaming assets path lies inside the package and
	/// cannot be read with File APIs.
	/// </summary>
	public void CopyFileIfNoFile(string filename){
		string filePath = Application.persistentDataPath + "/" + filename;
		if(!File.Exists(filePath)){
			WWW www = new WWW(Application.streamingAssetsPath + "/" + filename);
			while(!www.isDone){}
			File.WriteAllBytes(filePath, www.bytes);
		}
	}
	
	public void CopyFile(string filename){
		string filePath = Application.persistentDataPath  + "/" + filename;
		WWW www = new WWW(Application.streamingAssetsPath + "/" + filename);
		while(!www.isDone){}
		File.WriteAllBytes(filePath, www.bytes);
	}
}
