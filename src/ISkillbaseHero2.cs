/*
 * Same contract as ISkillbaseHero1 without the isDie flag: combo, attack, jump, skill,
 * thrown-away, far-away and dash flags, a jump counter, and the two int-coded event methods.
 */
using Il2CppDummyDll;

[Token(Token = "0x2000061")]
public interface ISkillbaseHero2
{
	[Token(Token = "0x17000025")]
	bool comboattack
	{
		[Token(Token = "0x60003E5")]
		get;

		[Token(Token = "0x60003E6")]
		set;
	}

	[Token(Token = "0x17000026")]
	bool isAttack
	{
		[Token(Token = "0x60003E7")]
		get;

		[Token(Token = "0x60003E8")]
		set;
	}

	[Token(Token = "0x17000027")]
	bool isJump
	{
		[Token(Token = "0x60003E9")]
		get;

		[Token(Token = "0x60003EA")]
		set;
	}

	/// <summary>
	/// numberJump is an int, not a flag, and the interface sets no range on it, so any limit on the
	/// count is left to the implementing type.
	/// </summary>
	[Token(Token = "0x17000028")]
	int numberJump
	{
		[Token(Token = "0x60003EB")]
		get;

		[Token(Token = "0x60003EC")]
		set;
	}

	[Token(Token = "0x17000029")]
	bool isSkill
	{
		[Token(Token = "0x60003ED")]
		get;

		[Token(Token = "0x60003EE")]
		set;
	}

	[Token(Token = "0x60003EF")]
	void TypeEventUp(int _typeEvent);

	[Token(Token = "0x60003F0")]
	void TypeEventDown(int _typeEvent);

	[Token(Token = "0x1700002A")]
	bool isThrownaway
	{
		[Token(Token = "0x60003F1")]
		get;

		[Token(Token = "0x60003F2")]
		set;
	}

	[Token(Token = "0x1700002B")]
	bool isFaraway
	{
		[Token(Token = "0x60003F3")]
		get;

		[Token(Token = "0x60003F4")]
		set;
	}

	[Token(Token = "0x1700002C")]
	bool isDash
	{
		[Token(Token = "0x60003F5")]
		get;

		[Token(Token = "0x60003F6")]
		set;
	}
}
