/*
 * Wrap modes, with Once as 0 and therefore the default, and Loop as 1.
 */
namespace GAFInternal.Core
{
    public enum GAFWrapMode
    {
        Once,
        Loop
    }
}
