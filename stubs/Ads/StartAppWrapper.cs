// Stands in for the StartApp ad plug-in. There is no ad network here: no ad loads, and the back
// key is never taken by an ad, so the game's own back handling (StartAppBackPlugin) quits.
namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void loadAd()
        {
        }

        public static bool onBackPressed(string gameObjectName) => false;
    }
}
