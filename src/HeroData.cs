/*
 * ScriptableObject asset that holds a list of hero stat records. Each record mixes single values
 * (name, crit rate and crit damage as ints, attack and move speed as doubles, story text) with int
 * arrays that hold several values per stat.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x200010C")]
[Attribute(Name = "CreateAssetMenuAttribute", RVA = "0x77CAD0", Offset = "0x77CAD0")]
public class HeroData : ScriptableObject
{
	[Serializable]
	[Token(Token = "0x20002D4")]
	public struct DataHeroReadJson
	{
		[Token(Token = "0x4001558")]
		[FieldOffset(Offset = "0x0")]
		public string Name;

		[Token(Token = "0x4001559")]
		[FieldOffset(Offset = "0x8")]
		public int Crit_rate;

		[Token(Token = "0x400155A")]
		[FieldOffset(Offset = "0xC")]
		public int Crit_damage;

		[Token(Token = "0x400155B")]
		[FieldOffset(Offset = "0x10")]
		public double Atk_speed;

		[Token(Token = "0x400155C")]
		[FieldOffset(Offset = "0x18")]
		public double Move_speed;

		/// <summary>
		/// Damage, Hp, Def, Combat_power and Exp are separate arrays, and nothing here keeps their
		/// lengths equal, so code that reads them with one shared index must make sure every array
		/// is long enough.
		/// </summary>
		[Token(Token = "0x400155D")]
		[FieldOffset(Offset = "0x20")]
		public int[] Damage;

		[Token(Token = "0x400155E")]
		[FieldOffset(Offset = "0x28")]
		public int[] Hp;

		[Token(Token = "0x400155F")]
		[FieldOffset(Offset = "0x30")]
		public int[] Def;

		[Token(Token = "0x4001560")]
		[FieldOffset(Offset = "0x38")]
		public int[] Combat_power;

		[Token(Token = "0x4001561")]
		[FieldOffset(Offset = "0x40")]
		public int[] Exp;

		[Token(Token = "0x4001562")]
		[FieldOffset(Offset = "0x48")]
		public string Story;
	}

	[Token(Token = "0x4000B73")]
	[FieldOffset(Offset = "0x18")]
	public List<DataHeroReadJson> dataHero;
}
