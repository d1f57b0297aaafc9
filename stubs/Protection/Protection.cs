// Stand-in for the code-protection runtime whose start-up calls the SongsDB interop files make
// first in their constructors. It protects nothing: each Initialize() returns at once.
namespace Protection
{
    public static class StartupGuard
    {
        public static void Initialize()
        {
        }
    }
}

namespace ModuleGuard
{
    public static class Bootstrap
    {
        public static void Initialize()
        {
        }
    }
}

namespace SongsDB
{
    public static class AssemblyInitializer
    {
        public static void Initialize()
        {
        }
    }
}
