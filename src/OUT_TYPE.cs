/// <summary>
/// How a batsman was dismissed. NOTOUT comes first, so a ball that is not out keeps it by default.
/// </summary>
public enum OUT_TYPE {
	NOTOUT,
	BOLD,
	CATCH,
	LBW,
	RUNOUT,
	BOLD_CATCH_LBW
}
