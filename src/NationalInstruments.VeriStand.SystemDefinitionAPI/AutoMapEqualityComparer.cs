/*
 * Compares strings after removing every whitespace character and underscore and ignoring case, so
 * "Engine_Speed" and "engine speed" are equal. GetHashCode normalizes the same way, so equal names
 * hash alike.
 */
using System;
using System.Text.RegularExpressions;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
	class AutoMapEqualityComparer : StringComparer
	{
		public override int Compare(string x, string y)
		{
			return AutoMapNameCompare(x, y);
		}

		public override bool Equals(string x, string y)
		{
			return Compare(x, y) == 0;
		}

		public override int GetHashCode(string obj)
		{
			return OrdinalIgnoreCase.GetHashCode(Normalize(obj));
		}

		public static int AutoMapNameCompare(string one, string two)
		{
			string normalizedOne = Normalize(one);
			string normalizedTwo = Normalize(two);

			return string.Compare(normalizedOne, normalizedTwo, StringComparison.OrdinalIgnoreCase);
		}

		static string Normalize(string name)
		{
			// Regex.Replace throws ArgumentNullException for a null name, so nulls cannot be
			// compared or hashed.
			return Regex.Replace(name, "\\s|_", string.Empty); 
		}
	}
}
