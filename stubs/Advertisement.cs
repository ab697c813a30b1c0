// Stand-in for the ads service, not the service itself: no network. Initialize makes an ad ready,
// and Show counts an ad shown in `shown`, which the example and the tests read.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;
        public static int shown;

        public static void Initialize(string gameId) => ready = true;
        public static bool IsReady() => ready;
        public static bool IsReady(string placementId) => ready;
        public static void Show() => shown++;
        public static void Show(string placementId) => shown++;
    }
}
