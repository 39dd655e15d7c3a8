/*
 * Filter types: None is -1, DropShadow, Blur and Glow are 0 to 2, and ColorMatrix is 6.
 */
namespace GAFInternal.Data
{
    public enum GAFFilterType
    {
        GFT_None = -1,

        GFT_DropShadow = 0,
        GFT_Blur,
        GFT_Glow,

        GFT_ColorMatrix = 6
    }
}
