/*
 * Two string constants, one for an event and one for a leaderboard; because they are const, their
 * values are inlined wherever they are used, so changing them means recompiling the callers.
 */
using Il2CppDummyDll;

[Token(Token = "0x2000071")]
public static class GPGSIds
{
	[Token(Token = "0x4000504")]
	public const string event_shadow = "YOUR_GPGS_EVENT_ID";

	[Token(Token = "0x4000505")]
	public const string leaderboard_score = "YOUR_GPGS_LEADERBOARD_ID";
}
