// Stand-in for the few pieces of the Boo / UnityScript runtime that the decompiled UnityScript files name; not their code.
using System;

// The files only import these namespaces; a namespace is seen by another assembly only through a public type in it.
namespace Boo.Lang { public static class Builtins { } }
namespace UnityScript.Lang { public static class Extensions { } }

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, object b) => string.Concat(a, b);
		public static string op_Addition(string a, string b) => string.Concat(a, b);
		public static bool EqualityOperator(object a, object b) => a == null ? b == null : b != null && (a.Equals(b) || IsNumber(a) && IsNumber(b) && Convert.ToDouble(a) == Convert.ToDouble(b));
		static bool IsNumber(object o) => o is int || o is float || o is double || o is long;
	}
}
