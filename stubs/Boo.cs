// Stand-in for Boo's runtime (not served by NuGet): the one operator that the level picker calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}
