// Stand-in for Xamarin.Android's runtime: on a phone it rewrites the resource ids of the app's
// libraries to the values aapt gave the app; this head has one resource table only, so there is
// nothing to rewrite.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
