// Stand-in for the Facebook SDK for Unity (Facebook.Unity): a plain sign-in stand-in that initialises at once.
namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp() => UnityEngine.Debug.Log("Facebook: app activated");
    }
}
