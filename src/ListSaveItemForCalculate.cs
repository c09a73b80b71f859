/*
 * Wraps a list of SaveItem objects in a class; the list has no initializer and stays null until
 * assigned.
 */
using System.Collections.Generic;
using Il2CppDummyDll;

[Token(Token = "0x20000D1")]
public class ListSaveItemForCalculate
{
	[Token(Token = "0x40009CF")]
	[FieldOffset(Offset = "0x10")]
	public List<SaveItem> saveitemList;
}
