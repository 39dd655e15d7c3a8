/*
 * Stores per-item purchase quotas as a list of CMarketQuota entries keyed by iId. It offers
 * lookups for the total and the daily count, plus an upsert that updates or appends an entry.
 * Every method scans the list linearly and acts on the first entry whose iId matches.
 */
using System.Collections.Generic;
using Pocket;

namespace pocket.tencent.com
{
    internal class QuotaModel : IQuotaModel
    {
        private List<CMarketQuota> _quotaList;

        public List<CMarketQuota> QuotaList
        {
            get
            {
                return _quotaList;
            }
            set
            {
                _quotaList = value;
            }
        }


        /// <summary>
        /// Returns iCount of the first match, or 0 when the list is null, empty or lacks the id, so
        /// a missing id looks the same as a zero count.
        /// </summary>
        public int GetQuotaByID(int id)
        {
            if (_quotaList != null && _quotaList.Count > 0)
            {
                for (int i = 0; i < _quotaList.Count; i++)
                {
                    CMarketQuota quota = _quotaList[i];
                    if (quota.iId == id)
                    {
                        return quota.iCount;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Same search as GetQuotaByID, but it returns iTodayCnt.
        /// </summary>
        public int GetDayQuotaByID(int id)
        {
            if (_quotaList != null && _quotaList.Count > 0)
            {
                for (int i = 0; i < _quotaList.Count; i++)
                {
                    CMarketQuota quota = _quotaList[i];
                    if (quota.iId == id)
                    {
                        return quota.iTodayCnt;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Updates the first entry with this id and returns; if none matches, a new entry is
        /// appended. E.g. UpdateQuota(3, 5, 1) on a list without id 3 adds iId 3, iCount 5,
        /// iTodayCnt 1.
        /// </summary>
        public void UpdateQuota(int id, int count, int todaycnt)
        {
            if (_quotaList != null && _quotaList.Count > 0)
            {
                for (int i = 0; i < _quotaList.Count; i++)
                {
                    CMarketQuota quota = _quotaList[i];
                    if (quota.iId == id)
                    {
                        quota.iCount = count;
                        quota.iTodayCnt = todaycnt;
                        return;
                    }
                }
            }
            else
            {
                // A null or empty list is replaced by a fresh one here, so an empty list assigned
                // through QuotaList is not the list that receives the new entry.
                _quotaList = new List<CMarketQuota>();
            }
        
            CMarketQuota newQuota = new CMarketQuota();
            newQuota.iCount = count;
            newQuota.iTodayCnt = todaycnt;
            newQuota.iId = id;
            _quotaList.Add(newQuota);
        }
    }
}
