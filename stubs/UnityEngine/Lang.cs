// Stand-ins for the UnityScript and Boo runtime namespaces that the converted scripts import;
// they use nothing from them.
namespace UnityScript.Lang
{
	public class Extensions { }
}

namespace Boo.Lang
{
	public class Builtins { }
}
