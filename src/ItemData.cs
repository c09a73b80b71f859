/*
 * ScriptableObject asset that holds a list of item records. Each record has a name, color, set,
 * class and Enhance value, and int arrays for sell, exp, exp_feed, damage, hp, def, critical stats
 * and unlock level. It also has a set name/value array pair and four more property name/value
 * array pairs, plus an item type and indexInData.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x200010D")]
[Attribute(Name = "CreateAssetMenuAttribute", RVA = "0x77CB1C", Offset = "0x77CB1C")]
public class ItemData : ScriptableObject
{
	[Serializable]
	[Token(Token = "0x20002D5")]
	public struct DataItemReadJson
	{
		[Token(Token = "0x4001563")]
		[FieldOffset(Offset = "0x0")]
		public string Name;

		[Token(Token = "0x4001564")]
		[FieldOffset(Offset = "0x8")]
		public int Color;

		[Token(Token = "0x4001565")]
		[FieldOffset(Offset = "0xC")]
		public int Set;

		[Token(Token = "0x4001566")]
		[FieldOffset(Offset = "0x10")]
		public int[] Sell;

		[Token(Token = "0x4001567")]
		[FieldOffset(Offset = "0x18")]
		public int Class;

		[Token(Token = "0x4001568")]
		[FieldOffset(Offset = "0x20")]
		public int[] Exp;

		[Token(Token = "0x4001569")]
		[FieldOffset(Offset = "0x28")]
		public int[] Exp_feed;

		[Token(Token = "0x400156A")]
		[FieldOffset(Offset = "0x30")]
		public int[] Damage;

		[Token(Token = "0x400156B")]
		[FieldOffset(Offset = "0x38")]
		public int[] Hp;

		[Token(Token = "0x400156C")]
		[FieldOffset(Offset = "0x40")]
		public int[] Def;

		[Token(Token = "0x400156D")]
		[FieldOffset(Offset = "0x48")]
		public int[] Critical_damage;

		[Token(Token = "0x400156E")]
		[FieldOffset(Offset = "0x50")]
		public int[] Critical_rate;

		[Token(Token = "0x400156F")]
		[FieldOffset(Offset = "0x58")]
		public int[] Level_unlock;

		/// <summary>
		/// Set_properties names pair with Value_set numbers by position, so the name at index 0
		/// goes with the value at index 0; the two arrays are separate, so they must be kept the
		/// same length.
		/// </summary>
		[Token(Token = "0x4001570")]
		[FieldOffset(Offset = "0x60")]
		public string[] Set_properties;

		[Token(Token = "0x4001571")]
		[FieldOffset(Offset = "0x68")]
		public double[] Value_set;

		/// <summary>
		/// The same name/value pairing by position holds for Properties_1 to Properties_4 and
		/// Value_properties_1 to Value_properties_4, and each pair is independent of the others.
		/// </summary>
		[Token(Token = "0x4001572")]
		[FieldOffset(Offset = "0x70")]
		public string[] Properties_1;

		[Token(Token = "0x4001573")]
		[FieldOffset(Offset = "0x78")]
		public double[] Value_properties_1;

		[Token(Token = "0x4001574")]
		[FieldOffset(Offset = "0x80")]
		public string[] Properties_2;

		[Token(Token = "0x4001575")]
		[FieldOffset(Offset = "0x88")]
		public double[] Value_properties_2;

		[Token(Token = "0x4001576")]
		[FieldOffset(Offset = "0x90")]
		public string[] Properties_3;

		[Token(Token = "0x4001577")]
		[FieldOffset(Offset = "0x98")]
		public double[] Value_properties_3;

		[Token(Token = "0x4001578")]
		[FieldOffset(Offset = "0xA0")]
		public string[] Properties_4;

		[Token(Token = "0x4001579")]
		[FieldOffset(Offset = "0xA8")]
		public double[] Value_properties_4;

		[Token(Token = "0x400157A")]
		[FieldOffset(Offset = "0xB0")]
		public int Enhance;

		/// <summary>
		/// typeItem uses the TYPEITEM enum here, while ListChestInfo keeps its own typeItem as a
		/// plain int.
		/// </summary>
		[Token(Token = "0x400157B")]
		[FieldOffset(Offset = "0xB4")]
		public TYPEITEM typeItem;

		[Token(Token = "0x400157C")]
		[FieldOffset(Offset = "0xB8")]
		public int indexInData;
	}

	[Token(Token = "0x4000B74")]
	[FieldOffset(Offset = "0x18")]
	public List<DataItemReadJson> dataItem;
}
