/// <summary>
/// Two kinds of ball under three spellings: SWING, Fast (AI) and Swinging (user) are the fast ball
/// that swings before the bounce; Spin (AI) and Flicking (user) are the spun ball.
/// </summary>
public enum BallType {
	SWING = 0,
	Fast = SWING,
	Swinging = SWING,

	Spin = 1,
	Flicking = Spin
}
