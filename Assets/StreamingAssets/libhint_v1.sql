CREATE TABLE optionsState (category INTEGER, stage INTEGER, level INTEGER, options_states TEXT, options_answer_ids TEXT, language TEXT);
CREATE TABLE solveQuestion (category INTEGER, stage INTEGER, level INTEGER);
