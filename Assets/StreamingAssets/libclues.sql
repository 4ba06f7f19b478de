CREATE TABLE cluesStates (category INTEGER, stage INTEGER, level INTEGER, clues_states TEXT);
