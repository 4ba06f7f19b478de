using System;
using System.Collections.Generic;
using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// Holds one puzzle's clues, answer, letter options and the player's saved progress, read from and
/// written to several SQLite files. The parallel lists are indexed by answer slot or by option
/// position.
/// </summary>
public class MyQuestionManager : MonoBehaviour
{
	[HideInInspector]
	public int category;
	
	[HideInInspector]
	public int stage;
	
	[HideInInspector]
	public int level;
	
	[HideInInspector]
	public bool SolvedQuestion;
	
	[HideInInspector]
	public string[] cluesArray = new string[5];
	
	[HideInInspector]
	public int[] cluesStatesArray = new int[5];
	
	[HideInInspector]
	public int answerLength = -1;
	
	[HideInInspector]
	public string answerInString = string.Empty;
	
	[HideInInspector]
	public int optionsLength = -1;
	
	[HideInInspector]
	public string optionsInString = string.Empty;

	// ID do slot de resposta (1 letra).
	[HideInInspector]
	public List<int> optionsInAnswer_IDs = new List<int>();
	
	// Armazena as letras dos slots.
	[HideInInspector]
	public List<string> optionsInAnswer_Texts = new List<string>();
	
	[HideInInspector]
	public List<MyOptionStatesEnum> options_states = new List<MyOptionStatesEnum>();
	
	[HideInInspector]
	public List<int> options_answer_ids = new List<int>();
	
	[HideInInspector]
	public List<string> options_texts = new List<string>();

	// escapa aspas simples para uso seguro dentro de literais SQL
	private static string escapeSql(string value)
	{
		if (value == null)
		{
			return string.Empty;
		}
		return value.Replace("'", "''");
	}

	/// <summary>
	/// Loads the puzzle row, then saved option states, the solved flag and clue states, and finally
	/// rebuilds the slot and option lists. The slot lists must exist before the saved states are
	/// applied, because HINT_SHOW_LETTER writes into them by index.
	/// </summary>
	public void loadQuestion(int temp_category, int temp_stage, int temp_level)
	{
		this.category = temp_category;
		this.stage = temp_stage;
		this.level = temp_level;
		
		// seleciona a pergunta no banco de perguntas
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION);
		string query = "Select * from QUESTION where category=" + this.category + " and stage=" + this.stage + " and level=" + this.level;
		SqliteDataReader reader = database_manager.ExecuteQuery(query);

		// lendo os dados da pergunta do banco de dados.
		reader.Read();
		cluesArray[0] = reader["clue1"].ToString();
		cluesArray[1] = reader["clue2"].ToString();
		cluesArray[2] = reader["clue3"].ToString();
		cluesArray[3] = reader["clue4"].ToString();
		cluesArray[4] = reader["clue5"].ToString();
		answerInString = reader["answer"].ToString();
		answerLength = answerInString.Length;
		optionsInString = reader["options"].ToString();
		optionsLength = optionsInString.Length;

		reader.Close();
		database_manager.CloseSqlConnection();

		// verifica se a pergunta possui algum estado salvo no banco de dados desse jogador
		database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_HINT);
		query = "Select * from optionsState where category=" + this.category + " and stage=" + this.stage + " and level=" + this.level;
		// Option states are kept per language, because the options string can differ between
		// languages.
		query = query + " and language='" + escapeSql(Localization.language) + "'";
		
		string saved_options_states = string.Empty;
		string saved_options_answer_ids = string.Empty;

		reader = database_manager.ExecuteQuery(query);
		if (reader.HasRows)
		{
			reader.Read();
			saved_options_states = reader["options_states"].ToString();
			saved_options_answer_ids = reader["options_answer_ids"].ToString();
		}
		else
		{
			saved_options_states = string.Empty;
			saved_options_answer_ids = string.Empty;
		}
		
		// verifica se a pergunta foi resolvida
		SolvedQuestion = false;
		query = "Select * from solveQuestion where category=" + this.category + " and stage=" + this.stage + " and level=" + this.level;
		reader.Close();
		reader = database_manager.ExecuteQuery(query);
		if (reader.HasRows)
		{
			SolvedQuestion = true;
		}

		reader.Close();
		database_manager.CloseSqlConnection();

		// verifica se existe algum estado das pistas salvo no banco de dados desse jogador
		database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_CLUES);
		query = "Select * from cluesStates where category=" + this.category + " and stage=" + this.stage + " and level=" + this.level;
		string clues_states = string.Empty;
		reader = database_manager.ExecuteQuery(query);
		if (reader.HasRows)
		{
			reader.Read();
			clues_states = reader["clues_states"].ToString();
		}
		else
		{
			clues_states = string.Empty;
		}
		
		// Stored as five "0"/"1" parts joined by ':' with a trailing ':', for example
		// "1:0:0:1:0:". Split then yields six parts, and only the first five are read.
		if (clues_states.Length>0)
		{
			string[] temp_cluesStatesArray = clues_states.Split(':');
			for(int i=0; i<5; i++)
			{
				if (temp_cluesStatesArray[i].Equals("1"))
				{
					this.cluesStatesArray[i] = 1;
				}
				else
				{
					this.cluesStatesArray[i] = 0;
				}
			}
		}
		else
		{
			for(int i=0; i<5; i++)
			{
				this.cluesStatesArray[i] = 0;
			}
		}

		reader.Close();
		database_manager.CloseSqlConnection();
		
		// cria a lista de slots de resposta, que é armazenado na var optionsInAnswer_IDs.
		optionsInAnswer_IDs.Clear();
		optionsInAnswer_Texts.Clear();
		options_states.Clear();
		options_answer_ids.Clear();
		options_texts.Clear();

		for(int i=0;i<answerLength;i++)
		{
			// A space in the answer is pre-filled with marker ID 4000 and a " " text, so
			// verifySelectedAllOptions treats it as filled and verifyAnswer matches it.
			if (answerInString.Substring(i,1).Equals(" "))
			{
				optionsInAnswer_IDs.Add(MyGameConstants.PREFIX_ANSWER_BLANK_SPACE_ID);
				optionsInAnswer_Texts.Add(" ");
			}
			else
			{
				// -1 with empty text marks a slot that is still unfilled.
				optionsInAnswer_IDs.Add(-1);
				optionsInAnswer_Texts.Add(string.Empty);
			}
		}

		// cria a lista de opções da pergunta
		for(int i=0;i<optionsLength;i++)
		{
			options_states.Add(MyOptionStatesEnum.NONSELECTED);
			options_answer_ids.Add(-1);
			options_texts.Add(optionsInString.Substring(i,1));
		}
		
		// carrega os estados da pergunta salvo no banco de dados.
		if (saved_options_states.Length>0)
		{
			string[] temp_optionsStatesArray = saved_options_states.Split(':');
			string[] temp_options_answer_idsArray = saved_options_answer_ids.Split(':');
			for(int i=0;i<optionsLength;i++)
			{
				// The saved string must hold at least optionsLength parts, each a
				// MyOptionStatesEnum name. Otherwise Parse or the index access throws.
				this.options_states[i] = (MyOptionStatesEnum)Enum.Parse(typeof(MyOptionStatesEnum), temp_optionsStatesArray[i]);
				this.options_texts[i] = optionsInString.Substring(i,1);
				this.options_answer_ids[i] = int.Parse(temp_options_answer_idsArray[i]);
				
				if (this.options_states[i]==MyOptionStatesEnum.HINT_SHOW_LETTER)
				{
					// Saved answer IDs for revealed letters are 1000 plus the slot index. The slot
					// then gets 2000 plus the option index; for example, option 3 placed in slot 2
					// is stored as 1002 and yields slot ID 2003.
					optionsInAnswer_IDs[this.options_answer_ids[i]-MyGameConstants.PREFIX_ANSWER_ID] = MyGameConstants.PREFIX_OPTION_ID + i;
					optionsInAnswer_Texts[this.options_answer_ids[i]-MyGameConstants.PREFIX_ANSWER_ID] = optionsInString.Substring(i,1);
				}
			}
		}
	}
	
	// verifica se todos os slots de resposta foram preenchidos
	public bool verifySelectedAllOptions()
	{
		// Any slot whose text is still empty counts as unfilled. Space slots are pre-filled.
		for(int i=0; i<optionsInAnswer_Texts.Count; i++)
		{
			if (optionsInAnswer_Texts[i].Equals(string.Empty))
			{
				return false;
			}
		}
		return true;
	}

	// método que salva os estados da pergunta no banco de dados.
	public void saveOptionsState()
	{
		// Delete then insert keeps at most one row per puzzle and language.
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_HINT);
		string query = "Delete from optionsState where category=" + this.category + " and stage=" + this.stage + " and level=" + this.level;
		query = query + " and language='" + escapeSql(Localization.language) + "'";
		database_manager.ExecuteQuery(query);
		
		// salvando os estados na tabela
		string temp_options_states = string.Empty;
		string temp_options_answer_ids = string.Empty;
		
		for (int i=0; i<this.optionsLength; i++)
		{
			// Only hint-driven states are persisted. Letters the player placed by hand are saved
			// as NONSELECTED/-1, so they are lost on reload.
			if ((this.options_states[i]==MyOptionStatesEnum.HINT_SHOW_LETTER) ||
			    (this.options_states[i]==MyOptionStatesEnum.HINT_REMOVE_LETTER))
			{
				// The format is "STATE:" repeated once per option, with a trailing ':', which is
				// the format loadQuestion splits.
				temp_options_states = temp_options_states + this.options_states[i].ToString() + ":";
				temp_options_answer_ids = temp_options_answer_ids + options_answer_ids[i] + ":";
			}
			else
			{
				temp_options_states = temp_options_states + MyOptionStatesEnum.NONSELECTED.ToString() + ":";
				temp_options_answer_ids = temp_options_answer_ids + "-1" + ":";
			}
		}
		
		query = "Insert into optionsState (category, stage, level, options_states, options_answer_ids, language)";
		query = query + " values ("+ this.category + "," + this.stage + "," + this.level + ",'" + temp_options_states + "','" + temp_options_answer_ids + "','" + escapeSql(Localization.language) + "')";
		
		database_manager.ExecuteQuery(query);
		database_manager.CloseSqlConnection();
	}
	
	// método que remove os estados da pergunta no banco de dados, caso já exista.
	public void removeOptionsState()
	{
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_HINT);
		// Unlike saveOptionsState, this has no language filter, so it deletes the rows for every
		// language.
		string query = "Delete from optionsState where category=" + this.category + " and stage=" + this.stage + " and level=" + this.level;
		database_manager.ExecuteQuery(query);
		database_manager.CloseSqlConnection();
	}

	public void saveSolveQuestionHint()
	{
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_HINT);
		// Delete before insert prevents duplicate solved rows for the same puzzle.
		string query = "Delete from solveQuestion where category=" + this.category + " and stage=" + this.stage + " and level=" + this.level;
		database_manager.ExecuteQuery(query);
		query = "Insert into solveQuestion (category, stage, level)";
		query = query + " values ("+ this.category + "," + this.stage + "," + this.level + ")";
		
		database_manager.ExecuteQuery(query);
		database_manager.CloseSqlConnection();
	}
	
	public void removeSolveQuestionHint()
	{
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_HINT);
		string query = "Delete from solveQuestion where category=" + this.category + " and stage=" + this.stage + " and level=" + this.level;
		database_manager.ExecuteQuery(query);
		database_manager.CloseSqlConnection();
	}
	
	// método que salva os estados das pistas no banco de dados
	public void saveCluesState(bool[] CluesActivations)
	{
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_CLUES);
		string query = "Delete from cluesStates where category=" + this.category + " and stage=" + this.stage + " and level=" + this.level;
		database_manager.ExecuteQuery(query);

		// salvando os estados na tabela
		string temp_clues_states = string.Empty;

		for (int i=0; i<5; i++)
		{
			if (CluesActivations[i])
			{
				temp_clues_states = temp_clues_states + "1" + ":";
			}
			else
			{
				temp_clues_states = temp_clues_states + "0" + ":";
			}
		}
		
		query = "Insert into cluesStates (category, stage, level, clues_states)";
		query = query + " values ("+ this.category + "," + this.stage + "," + this.level + ",'" + temp_clues_states + "')";

		database_manager.ExecuteQuery(query);
		database_manager.CloseSqlConnection();
	}
	
	// método que remove os estados das pistas da pergunta no banco de dados.
	public void removeCluesState()
	{
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_CLUES);
		string query = "Delete from cluesStates where category=" + this.category + " and stage=" + this.stage + " and level=" + this.level;
		database_manager.ExecuteQuery(query);
		database_manager.CloseSqlConnection();
	}

	// verificar se a resposta esta correta
	public bool verifyAnswer()
	{
		string answer_chosen = string.Empty;
		// Concatenates the slot texts in order. This only matches when every slot holds exactly
		// one character, including the " " pre-filled in space slots.
		for(int i=0; i<answerLength; i++)
		{
			answer_chosen = answer_chosen + this.optionsInAnswer_Texts[i];
		}
		if (answer_chosen.Equals(this.answerInString))
		{
			return true;
		}
		return false;
	}

	public void SaveNewSolvedLevelToDB()
	{
		// atualizando o banco de dados com o nível resolvido.
		// criando uma conexão com o banco de dados
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		
		string query = "Delete from SolvedLevels where category=" + this.category + " and stage=" + this.stage + " and level=" + this.level;
		database_manager.ExecuteQuery(query);
		query = "Insert into SolvedLevels (category, stage, level)";
		query = query + " values (" + this.category + ", " + this.stage + ", " + this.level + ")";
		
		// atualizando a tabela no banco de dados.
		database_manager.ExecuteQuery(query);
		
		// fechando a conexão com o banco de dados, pois não será mais utilizada.
		database_manager.CloseSqlConnection();
	}
	
	public void SaveNewSolvedStageToDB()
	{
		// atualizando o banco de dados com o nível resolvido.
		// criando uma conexão com o banco de dados
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		
		string query = "Delete from SolvedStages where category=" + this.category + " and stage=" + this.stage;
		database_manager.ExecuteQuery(query);
		query = "Insert into SolvedStages (category, stage)";
		query = query + " values (" + this.category + ", " + this.stage + ")";
		
		// atualizando a tabela no banco de dados.
		database_manager.ExecuteQuery(query);
		
		// fechando a conexão com o banco de dados, pois não será mais utilizada.
		database_manager.CloseSqlConnection();
	}
	
	public void SaveNewSolvedCategoryToDB()
	{
		// atualizando o banco de dados com o nível resolvido.
		// criando uma conexão com o banco de dados
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		
		string query = "Delete from SolvedCategories where category=" + this.category;
		database_manager.ExecuteQuery(query);
		query = "Insert into SolvedCategories (category)";
		query = query + " values (" + this.category + ")";
		
		// atualizando a tabela no banco de dados.
		database_manager.ExecuteQuery(query);
		
		// fechando a conexão com o banco de dados, pois não será mais utilizada.
		database_manager.CloseSqlConnection();
	}
	
	public void SaveNewSolvedGameToDB()
	{
		// atualizando o banco de dados com o nível resolvido.
		// criando uma conexão com o banco de dados
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		
		// Solved-game state is a single row keyed by a fixed game name. Delete then insert keeps
		// it unique.
		string query = "Delete from SolvedGames where game_name='5 Pistas'";
		database_manager.ExecuteQuery(query);
		query = "Insert into SolvedGames (game_name)";
		query = query + " values ('5 Pistas')";
		
		// atualizando a tabela no banco de dados.
		database_manager.ExecuteQuery(query);
		
		// fechando a conexão com o banco de dados, pois não será mais utilizada.
		database_manager.CloseSqlConnection();
	}
	
	public bool VerifyIfSolvedLevelFromDB()
	{
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		string query = "Select COUNT(*) as NumberOfRows from SolvedLevels where category=" + this.category + " and stage=" + this.stage + " and level=" + this.level;
		SqliteDataReader reader = database_manager.ExecuteQuery(query);
		reader.Read();
		int NumberOfRows = int.Parse(reader["NumberOfRows"].ToString());

		reader.Close();
		database_manager.CloseSqlConnection();
		if (NumberOfRows>0)
		{
			return true;
		}
		return false;
	}
	
	public bool VerifyIfSolvedStageFromDB()
	{
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		string query = "Select COUNT(*) as NumberOfRows from SolvedStages where category=" + this.category + " and stage=" + this.stage;
		SqliteDataReader reader = database_manager.ExecuteQuery(query);
		reader.Read();
		int NumberOfRows = int.Parse(reader["NumberOfRows"].ToString());
		
		reader.Close();
		database_manager.CloseSqlConnection();
		if (NumberOfRows>0)
		{
			return true;
		}
		return false;
	}
	
	public bool VerifyIfSolvedCategoryFromDB()
	{
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		string query = "Select COUNT(*) as NumberOfRows from SolvedCategories where category=" + this.category;
		SqliteDataReader reader = database_manager.ExecuteQuery(query);
		reader.Read();
		int NumberOfRows = int.Parse(reader["NumberOfRows"].ToString());
		
		reader.Close();
		database_manager.CloseSqlConnection();
		if (NumberOfRows>0)
		{
			return true;
		}
		return false;
	}
	
	public bool VerifyIfSolvedGameFromDB()
	{
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		// This counts every row regardless of game_name, so any row marks the game as solved.
		string query = "Select COUNT(*) as NumberOfRows from SolvedGames";
		SqliteDataReader reader = database_manager.ExecuteQuery(query);
		reader.Read();
		int NumberOfRows = int.Parse(reader["NumberOfRows"].ToString());
		
		reader.Close();
		database_manager.CloseSqlConnection();
		if (NumberOfRows>0)
		{
			return true;
		}
		return false;
	}
}
