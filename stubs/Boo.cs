// Replacement of the UnityScript runtime bits that converted scripts call (not the real runtime):
// Boo's string joining and Hash, and the UnityScript.Lang namespace they import.
using System.Collections;

namespace Boo.Lang
{
	/// <summary>Boo's hash table: a Hashtable.</summary>
	public class Hash : Hashtable { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}

namespace UnityScript.Lang
{
	/// <summary>The scripts import this namespace and use nothing from it.</summary>
	public static class UnityBuiltins { }
}
