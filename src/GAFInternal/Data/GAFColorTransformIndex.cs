/*
 * Channel indices R, G, B and A as 0 to 3; COUNT is 4, the number of channels.
 */
namespace GAFInternal.Data
{
    public enum GAFColorTransformIndex
    {
        GAFCTI_R = 0,
        GAFCTI_G = 1,
        GAFCTI_B = 2,
        GAFCTI_A = 3,

        COUNT = 4
    }
}
