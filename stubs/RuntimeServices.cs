// Stand-in for Boo.Lang.Runtime.RuntimeServices, the Boo runtime helpers that UnityScript's
// compiler called (the Boo.Lang package is not served): only the members that src/ calls.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Boo's '+' where one side is a string: the two values joined as text.</summary>
		public static string op_Addition (object lhs, object rhs)
		{
			return string.Concat (lhs, rhs);
		}

		public static bool EqualityOperator (object lhs, object rhs)
		{
			return Equals (lhs, rhs);
		}

		public static object Coerce (object value, Type toType)
		{
			return Convert.ChangeType (value, toType);
		}
	}
}
