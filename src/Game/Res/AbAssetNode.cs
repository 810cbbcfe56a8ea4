/*
 * Records which bundle holds an asset and the asset's name inside it.
 */
namespace Game.Res
{
    public class AbAssetNode
    {
        public string bundleUrl;
        public string assetName;
    }
}
