/*
 * Banner placement choice; TOP is 1 and BOTTOM follows as 2, so the default value 0 matches
 * neither member.
 */
using Il2CppDummyDll;

[Token(Token = "0x200007D")]
public enum IronSourceBannerPosition
{
	[Token(Token = "0x4000570")]
	TOP = 1,

	[Token(Token = "0x4000571")]
	BOTTOM
}
