/*
 * Pairs a list of reward entries with a watched flag; the list has no initializer, so it is null
 * until assigned, and watched starts false.
 */
using System.Collections.Generic;
using Il2CppDummyDll;

[Token(Token = "0x20000DC")]
public class InfoVideoReward
{
	[Token(Token = "0x40009EB")]
	[FieldOffset(Offset = "0x10")]
	public List<ListItemRewardInfo> itemVideoReward;

	[Token(Token = "0x40009EC")]
	[FieldOffset(Offset = "0x18")]
	public bool watched;
}
