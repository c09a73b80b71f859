/*
 * Contract for a hero's action state: read-write flags for combo, attack, jump, skill, thrown
 * away, far away, die and dash, a numberJump counter, and two methods that each take an int event
 * code, one named Up and one named Down.
 */
using Il2CppDummyDll;

[Token(Token = "0x2000060")]
public interface ISkillbaseHero1
{
	[Token(Token = "0x1700001C")]
	bool comboattack
	{
		[Token(Token = "0x60003D1")]
		get;

		[Token(Token = "0x60003D2")]
		set;
	}

	[Token(Token = "0x1700001D")]
	bool isAttack
	{
		[Token(Token = "0x60003D3")]
		get;

		[Token(Token = "0x60003D4")]
		set;
	}

	[Token(Token = "0x1700001E")]
	bool isJump
	{
		[Token(Token = "0x60003D5")]
		get;

		[Token(Token = "0x60003D6")]
		set;
	}

	[Token(Token = "0x1700001F")]
	int numberJump
	{
		[Token(Token = "0x60003D7")]
		get;

		[Token(Token = "0x60003D8")]
		set;
	}

	[Token(Token = "0x17000020")]
	bool isSkill
	{
		[Token(Token = "0x60003D9")]
		get;

		[Token(Token = "0x60003DA")]
		set;
	}

	/// <summary>
	/// An implementing type must supply both event methods and every property; a class that
	/// implements this interface and ISkillbaseHero2 serves the same-named members of both with one
	/// implementation unless it implements them explicitly.
	/// </summary>
	[Token(Token = "0x60003DB")]
	void TypeEventUp(int _typeEvent);

	[Token(Token = "0x60003DC")]
	void TypeEventDown(int _typeEvent);

	[Token(Token = "0x17000021")]
	bool isThrownaway
	{
		[Token(Token = "0x60003DD")]
		get;

		[Token(Token = "0x60003DE")]
		set;
	}

	[Token(Token = "0x17000022")]
	bool isFaraway
	{
		[Token(Token = "0x60003DF")]
		get;

		[Token(Token = "0x60003E0")]
		set;
	}

	[Token(Token = "0x17000023")]
	bool isDie
	{
		[Token(Token = "0x60003E1")]
		get;

		[Token(Token = "0x60003E2")]
		set;
	}

	[Token(Token = "0x17000024")]
	bool isDash
	{
		[Token(Token = "0x60003E3")]
		get;

		[Token(Token = "0x60003E4")]
		set;
	}
}
