CREATE TABLE SolvedLevels (category INTEGER, stage INTEGER, level INTEGER);
CREATE TABLE SolvedStages (category INTEGER, stage INTEGER);
CREATE TABLE SolvedCategories (category INTEGER);
CREATE TABLE SolvedGames (game_name TEXT);
CREATE TABLE LastPlayLevel (category INTEGER, stage INTEGER, level INTEGER);
