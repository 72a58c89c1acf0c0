// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad service, it only notes that it was
// initialised.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized;

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Debug.Log("ads initialised: " + gameId);
        }
    }
}
