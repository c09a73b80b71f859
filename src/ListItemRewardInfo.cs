/*
 * Reward entry made of three ints (type, indexInData and color), the element type of
 * InfoVideoReward's list.
 */
using Il2CppDummyDll;

[Token(Token = "0x20000DD")]
public class ListItemRewardInfo
{
	[Token(Token = "0x40009ED")]
	[FieldOffset(Offset = "0x10")]
	public int type;

	[Token(Token = "0x40009EE")]
	[FieldOffset(Offset = "0x14")]
	public int indexInData;

	[Token(Token = "0x40009EF")]
	[FieldOffset(Offset = "0x18")]
	public int color;
}
