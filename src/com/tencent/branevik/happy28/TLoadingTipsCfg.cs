/*
 * Record for one loading tip, filled by LoadingTipsCfgLoader.
 */
using System;
using System.Security;

namespace com.tencent.branevik.happy28
{
    public class TLoadingTipsCfg : TConfig
    {
        public const int MAX_LANGUAGECFG_CONTENT_LENGTH = 1024;

        /// <summary>
        /// Key of the loader's table.
        /// </summary>
        public int Index;
        public string Tips;
    }
}
