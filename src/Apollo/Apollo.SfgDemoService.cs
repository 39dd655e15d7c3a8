/*
 * Server flags valued 0 to 3: none, new, recommended and hot.
 */
namespace Apollo
{
    public enum SvrFlag
    {
        NoFlag = 0,
        New = 1,
        Recommend = 2,
        Hot = 3,
    }
}
