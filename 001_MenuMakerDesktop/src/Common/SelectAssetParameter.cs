/*
 * Pairs a FourImageRow with an image name, both write-only from outside.
 */
namespace MenuMakerDesktop.Common
{
    public class SelectAssetParameter
    {
        public FourImageRow Row { set; private get; }
        public string ImageName { set; private get; }
    }
}
