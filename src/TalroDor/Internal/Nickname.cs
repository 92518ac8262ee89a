/*
 * Static fields holding one nickname list and several string lists, shared by the whole program
 * because they belong to no instance.
 */
using System.Collections.Generic;

namespace TalroDor.Internal
{
	public static class Nickname
	{
		private static int randomCount;

		public static GlobalListString nicknames;

		public static List<string> customs1Japanese;

		public static List<string> customs1Chinese;

		public static List<string> customsKOREAN;

		public static List<string> customs1;

		public static List<string> names;
	}
}
