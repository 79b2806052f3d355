// Stand-in for the outside ralfw.Unity helper: hands on to one process-wide container of the Unity package.
using Unity;

namespace ralfw.Unity
{
    public static class ContainerProvider
    {
        private static readonly IUnityContainer container = new UnityContainer();

        public static IUnityContainer Get()
        {
            return container;
        }
    }
}
