/*
 * ID-to-integer record, filled by NumberCfgLoader.
 */
using System.Security;

namespace com.tencent.branevik.happy28
{
    public class TNumberCfg : TConfig
    {
        public int ID;
        public int Value;
    }
}
