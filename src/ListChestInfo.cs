/*
 * Chest entry made of an int type, a copy of an item record, and a double rate.
 */
using Il2CppDummyDll;

[Token(Token = "0x20000DA")]
public class ListChestInfo
{
	[Token(Token = "0x40009E5")]
	[FieldOffset(Offset = "0x10")]
	public int typeItem;

	/// <summary>
	/// Assigning the struct copies its scalar fields, but its array fields still point at the same
	/// arrays as the source record.
	/// </summary>
	[Token(Token = "0x40009E6")]
	[FieldOffset(Offset = "0x18")]
	public ItemData.DataItemReadJson listItem;

	[Token(Token = "0x40009E7")]
	[FieldOffset(Offset = "0xD8")]
	public double rate;
}
