/// <summary>
/// Match mode. The menu stores batting (BATTING) or bowling (FULL MATCH); the rest of the game
/// tests the other names. CHASETARGET, batting, CHASE, TARGETSCORE, PRACTICE and TEST are one value:
/// the one-innings chase of a set target. FULLGAME and bowling are the other: both innings.
/// </summary>
public enum Mode {
	CHASETARGET = 0,
	FULLGAME = 1,

	batting = CHASETARGET,
	CHASE = CHASETARGET,
	TARGETSCORE = CHASETARGET,
	PRACTICE = CHASETARGET,
	TEST = CHASETARGET,

	bowling = FULLGAME
}
