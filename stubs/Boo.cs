// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices), which code converted from
// UnityScript calls for string concatenation; NuGet serves no Boo.Lang. Also holds the
// UnityScript.Lang namespace, which a using directive needs to see from this assembly.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition (string lhs, object rhs) { return lhs + rhs; }
	}
}

namespace UnityScript.Lang
{
	// UnityScript's array; the namespace is imported by PlayerRelativeControl.
	public class Array : System.Collections.ArrayList {}
}
