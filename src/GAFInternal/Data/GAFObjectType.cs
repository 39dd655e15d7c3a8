/*
 * Object types: None is -1 and Texture, TextField and Timeline are 0 to 2, so a default value is
 * Texture, not None.
 */
namespace GAFInternal.Data
{
    public enum GAFObjectType
    {
        None = -1,
        
        Texture = 0,
        TextField = 1,
        Timeline = 2
    }

}
