/*
 * Record that ties a double compare value to a text description and an int index.
 */
using Il2CppDummyDll;

[Token(Token = "0x20000D2")]
public class ListTextCompare
{
	[Token(Token = "0x40009D0")]
	[FieldOffset(Offset = "0x10")]
	public double compare;

	[Token(Token = "0x40009D1")]
	[FieldOffset(Offset = "0x18")]
	public string des;

	[Token(Token = "0x40009D2")]
	[FieldOffset(Offset = "0x20")]
	public int index;
}
