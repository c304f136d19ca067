// Stand-in for Unity's ad service, which is not rebuilt here: gamegenerator names the namespace
// and calls nothing in it, so the namespace is all there is.
namespace UnityEngine.Advertisements
{
    static class Namespace
    {
    }
}
