// Stand-in for the ad service (UnityEngine.Advertisements): a plain stand-in that is always ready, is
// never showing, and prints that an ad was shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isShowing { get { return false; } }
        public static bool IsReady() { return true; }
        public static void Show() { System.Console.WriteLine("An ad was shown."); }
    }
}
