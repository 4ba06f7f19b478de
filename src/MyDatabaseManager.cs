/*
 * Each static helper opens its own connection, runs one query with positional parameters, and
 * closes the connection again. ReadNumber takes the first column of the first row as an int.
 * Progress tables live in the game-state file, while the QUESTION table lives in the question
 * file.
 */
using Mono.Data.Sqlite;

/// <summary>
/// One open connection to one of the SQLite files. ExecuteQuery hands back the reader, which the
/// caller reads and closes. The static methods read and save the player's progress and the counts
/// of the question file; their values are bound as @p0, @p1...
/// </summary>
public class MyDatabaseManager
{
	private SqliteConnection dbConnection;

	public MyDatabaseManager(string connectionString)
	{
		dbConnection = new SqliteConnection(connectionString);
		dbConnection.Open();
	}

	public SqliteDataReader ExecuteQuery(string sqlQuery, params object[] values)
	{
		SqliteCommand dbCommand = dbConnection.CreateCommand();
		dbCommand.CommandText = sqlQuery;
		for (int i = 0; i < values.Length; i++)
		{
			dbCommand.Parameters.AddWithValue("@p" + i, values[i]);
		}
		return dbCommand.ExecuteReader();
	}

	public void CloseSqlConnection()
	{
		dbConnection.Close();
	}

	private static int ReadNumber(string connectionString, string sqlQuery, params object[] values)
	{
		MyDatabaseManager database_manager = new MyDatabaseManager(connectionString);
		SqliteDataReader reader = database_manager.ExecuteQuery(sqlQuery, values);
		// COUNT, and MAX wrapped in IFNULL, always return exactly one row. The value goes through
		// ToString and int.Parse, so anything that is not an integer throws.
		reader.Read();
		int number = int.Parse(reader[0].ToString());
		reader.Close();
		database_manager.CloseSqlConnection();
		return number;
	}

	public static void SaveLastPlayLevelToDB(int category, int stage, int level)
	{
		MyDatabaseManager database_manager = new MyDatabaseManager(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE);
		// Deleting before inserting leaves at most one row per category and stage, and that row
		// holds the latest saved level.
		database_manager.ExecuteQuery("Delete from LastPlayLevel where category=@p0 and stage=@p1", category, stage);
		database_manager.ExecuteQuery("Insert into LastPlayLevel (category, stage, level) values (@p0, @p1, @p2)", category, stage, level);
		database_manager.CloseSqlConnection();
	}

	// The last played level of the stage, 1 when none is saved.
	public static int LoadLastPlayLevelFromDB(int category, int stage)
	{
		return ReadNumber(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE, "Select IFNULL(MAX(level), 1) from LastPlayLevel where category=@p0 and stage=@p1", category, stage);
	}

	public static int LoadNumberOfLevelsFromDB(int category, int stage)
	{
		return ReadNumber(MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION, "Select COUNT(*) from QUESTION where category=@p0 and stage=@p1", category, stage);
	}

	public static int GetNumberOfSolvedLevelFromDB(int category, int stage)
	{
		return ReadNumber(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE, "Select COUNT(*) from SolvedLevels where category=@p0 and stage=@p1", category, stage);
	}

	public static int LoadNumberOfStagesFromDB(int category)
	{
		// This counts distinct stages. The stage screen builds buttons for stages 1 up to this
		// count, so stages need to be numbered without gaps.
		return ReadNumber(MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION, "Select COUNT(DISTINCT stage) from QUESTION where category=@p0", category);
	}

	public static int GetNumberOfSolvedStagesFromDB(int category)
	{
		return ReadNumber(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE, "Select COUNT(*) from SolvedStages where category=@p0", category);
	}

	public static int LoadNumberOfCategoriesFromDB()
	{
		return ReadNumber(MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION, "Select COUNT(DISTINCT category) from QUESTION");
	}

	public static int GetNumberOfSolvedCategoriesFromDB()
	{
		return ReadNumber(MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE, "Select COUNT(*) from SolvedCategories");
	}
}
