/*
 * Resampling choices with fixed int values 0 to 3, so stored numbers stay stable.
 */
namespace Valnevex.Imaging
{
    public enum ResamplingAlgorithm
    {
        NearestNeighbor = 0,
        Bilinear = 1,
        Bicubic = 2,
        SuperSampling = 3
    }
}
