/*
 * Opens a help page for a given FaqHelpScene by reading every FAQ URL config, adding half the
 * list's size to the scene's numeric value, and looking up that entry. A non-empty URL is opened
 * through the Apollo common service; an empty or missing config list, a missing entry or an empty
 * URL does nothing.
 */
using com.tencent.branevik.happy28;
using Apollo;
using System.Collections;

namespace pocket.tencent.com
{
    public class FaqHelperUtil
    {
        /// <summary>
        /// 打开指定帮助页面
        /// </summary>
        public static void OpenHelpLink(FaqHelpScene scene)
        {
            ArrayList faqConfigList = ConfigManager.GetInstance().GetConfigList<TFaqURLCfg>();
            if (faqConfigList == null || faqConfigList.Count <= 0)
            {
                return;
            }
            int faqId = (int)scene;
            //rebirth的一组常见问题ID与frenew之间的偏移量为全量的一半
            int extraOffset = faqConfigList.Count / 2;
            // Integer halving: with 20 configs, scene value 3 looks up id 13; with an odd count
            // such as 21 the offset is still 10.
            faqId += extraOffset;
            TFaqURLCfg helpCfg = ConfigManager.GetInstance().GetConfig<TFaqURLCfg>(faqId);
            if (helpCfg != null && !string.IsNullOrEmpty(helpCfg.URL))
            {
                IApolloCommonService apolloCommonService = IApollo.Instance.GetService(Apollo.DEF.Service.APOLLO_COMMON_SERVICE) as IApolloCommonService;
                apolloCommonService.OpenUrl(helpCfg.URL);
            }
        }

    }
}
