// Stands in for FFImageLoading.Transformations' RoundedTransformation: the rounding and crop settings
// a CachedImage is given; no pixels are transformed here.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public class RoundedTransformation : ITransformation
    {
        public double Radius { get; set; }
        public double CropWidthRatio { get; set; } = 1d;
        public double CropHeightRatio { get; set; } = 1d;
    }
}
