// Stand-in for the ad service (UnityEngine.Advertisements): a plain stand-in that is ready unless a test
// says otherwise, is never showing, and prints that an ad was shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isShowing { get { return false; } }
        /// <summary>Whether an ad is ready; a test may set it.</summary>
        public static bool ready = true;
        public static bool IsReady() { return ready; }
        public static void Show() { System.Console.WriteLine("An ad was shown."); }
    }
}
