
/*
 * Holds a shared string constant, a single dash, used for unknown nicknames.
 */
#region DEF
namespace pocket.tencent.com
{
    public class ConstDef
    {
        public const string STR_UNKNOW_NICK = "-";
    }
}
#endregion
