/*
 * Fills one attachment slot from an attachment record. It looks up the item's config by ID, then
 * sets the icon, an amount or duration label and the item name. When no config exists, it hides
 * the slot instead. MailDetailController calls Refresh once for each attachment it shows.
 */
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
    public class AnnexItemController : UnityEngine.MonoBehaviour
    {
        public UILabel NumberLbl;
        public UISprite IconSpt;
        public UILabel NameLbl;
        /// <summary>
        /// Seconds per day and per hour, used to turn a duration in seconds into whole days or
        /// whole hours.
        /// </summary>
        private readonly int daySeconds = 86400;
        private readonly int hourSeconds = 3600;

        public void Refresh(AnnexVO vo)
        {
            TItemInfoCfg PackItem = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>((int)vo.ID);
            if (PackItem != null)
            {
                IconUtil.SetItemIcon(IconSpt, (int)vo.ID, eIconSize.NORMAL);
                // Duration items show time left rather than a count, and a Duration of 0 gets a
                // fixed label. E.g. 200000 seconds gives 2 days, 7200 gives 2 hours, and anything
                // under 3600 gives 0 hours.
                if (PackItem.Limit == (int)ItemTypeEnum.DURATION)
                {
                    if (vo.Duration == 0)
                    {
                        NumberLbl.text = "永久";
                    }
                    else if (vo.Duration >= daySeconds)
                    {
                        NumberLbl.text = vo.Duration / daySeconds + "天";
                    }
                    else if(vo.Duration < daySeconds)
                    {
                        NumberLbl.text = vo.Duration / hourSeconds + "小时";
                    }
                }
                else
                {
                    // Counts of 100000 or more are shown in units of ten thousand, truncated:
                    // 125000 gives 12.5, which is cast to 12.
                    if (vo.Nmuber >= 100000)
                    {
                        NumberLbl.text = "x"+(int)(vo.Nmuber/10000.0) + "万";
                    }
                    else
                    {
                        NumberLbl.text = "x"+vo.Nmuber.ToString();
                    }
                }
                // Bold markup wraps whichever text the branches above produced.
                NumberLbl.text = string.Format("[b]{0}[/b]", NumberLbl.text);
                if (NameLbl != null)
                {
                    NameLbl.text = PackItem.Name.Trim();
                }
                this.gameObject.SetActive(true);
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

        private enum ItemTypeEnum
        {
            COUNT = 0,
            DURATION = 1
        }
    }
}
