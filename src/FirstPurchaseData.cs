/*
 * Unity ScriptableObject asset that holds a list of reward bundles, and each bundle is five
 * integer amounts (gold, stone, rune, sliver_key, item) stored by value in the list.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x200010B")]
[Attribute(Name = "CreateAssetMenuAttribute", RVA = "0x77CA84", Offset = "0x77CA84")]
public class FirstPurchaseData : ScriptableObject
{
	[Serializable]
	[Token(Token = "0x20002D3")]
	public struct InfoFirstPurchase
	{
		[Token(Token = "0x4001553")]
		[FieldOffset(Offset = "0x0")]
		public int gold;

		[Token(Token = "0x4001554")]
		[FieldOffset(Offset = "0x4")]
		public int stone;

		[Token(Token = "0x4001555")]
		[FieldOffset(Offset = "0x8")]
		public int rune;

		[Token(Token = "0x4001556")]
		[FieldOffset(Offset = "0xC")]
		public int sliver_key;

		[Token(Token = "0x4001557")]
		[FieldOffset(Offset = "0x10")]
		public int item;
	}

	/// <summary>
	/// Entries are structs, so reading one from the list gives a copy; to change an amount, assign
	/// the modified struct back at its index.
	/// </summary>
	[Token(Token = "0x4000B72")]
	[FieldOffset(Offset = "0x18")]
	public List<InfoFirstPurchase> infoFirstPurchase;
}
