/*
 * Tip record filled by MysteryTipCfgLoader.
 */
using System;
using System.Security;

namespace com.tencent.branevik.happy28
{
    public class TMysteryTipCfg : TConfig
    {
        public const int MAX_CONTENT_LENGTH = 512;

        /// <summary>
        /// Table key.
        /// </summary>
        public int Index;
        public string Content;
    }
}
