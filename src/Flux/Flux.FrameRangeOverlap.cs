/*
 * Frame range overlap results with values from -2 to 3, so only the two miss cases are negative.
 */
namespace Flux
{
    public enum FrameRangeOverlap
    {
        MissOnLeft = -2,
        MissOnRight,
        IsContained,
        ContainsFull,
        ContainsStart,
        ContainsEnd
    }
}
