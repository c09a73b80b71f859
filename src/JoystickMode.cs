/*
 * Axes a joystick may move on; AllAxis is 0, so it is the value an unset field holds.
 */
using Il2CppDummyDll;

[Token(Token = "0x200001C")]
public enum JoystickMode
{
	[Token(Token = "0x40000ED")]
	AllAxis,

	[Token(Token = "0x40000EE")]
	Horizontal,

	[Token(Token = "0x40000EF")]
	Vertical
}
