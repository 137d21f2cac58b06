// Stand-in for the Boo.Lang runtime: nine scripts import this namespace and use nothing from it.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
	}
}
