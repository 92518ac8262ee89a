/*
 * Declares TimeEvent, a callback that takes a Timer and returns nothing.
 */
using Il2CppDummyDll;

namespace TalraTia.Tech.Times
{
	[Token(Token = "0x200033E")]
	public delegate void TimeEvent(Timer _timer);
}
