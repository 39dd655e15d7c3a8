/*
 * Keeps the player's item store: an array whose first wCount slots hold the live items. It offers
 * lookup, filtering by type, removal and server-driven updates on that array. SyncItem and
 * SyncItemCount change entries in place and pass any entry whose count drops to zero or below to
 * RemoveItemByID. RemoveItemByID compacts the array and pads one blank slot at the end. While
 * ItemStore is null, every method does nothing or returns an empty list or null.
 */
namespace pocket.tencent.com
{
    using global::com.tencent.branevik.happy28;
    using Pocket;
    using System.Collections.Generic;

    public class ItemModel : IItemModel
    {
        public CItemStore ItemStore { get; set; }

        /// <summary>
        /// Checks only the first wCount slots and leaves out any item whose id has no TItemInfoCfg.
        /// The compared type is IDUtil's result for the config's ID. Returns a new list, which is
        /// empty when nothing matches.
        /// </summary>
        public List<CItemStoreElement> GetItemsByType(int type)
        {
            var collection = new List<CItemStoreElement>();
            if (this.ItemStore != null)
            {
                for (int i = 0; i < this.ItemStore.wCount; i++)
                {
                    CItemStoreElement element = this.ItemStore.astArray[i];
                    TItemInfoCfg config = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(element.iId);
                    if ((config != null) && (IDUtil.GetItemTypeByID(config.ID) == type))
                    {
                        collection.Add(element);
                    }
                }
            }
            return collection;
        }

        /// <summary>
        /// Scans the whole array, not only the first wCount slots, and returns the first element
        /// with a matching iId, or null.
        /// </summary>
        public CItemStoreElement GetItemByID(int id)
        {
            if (this.ItemStore != null)
            {
                for (int i = 0; i < this.ItemStore.astArray.Length; i++)
                {
                    if (this.ItemStore.astArray[i].iId == id)
                    {
                        return this.ItemStore.astArray[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps every non-matching element in order and returns early if none matched. It then
        /// appends one blank element and decrements wCount once. Example: with length 5 and wCount
        /// 3, removing one match leaves 4 kept plus 1 blank, so length is 5 and wCount is 2.
        /// </summary>
        public void RemoveItemByID(int id)
        {
            if (this.ItemStore != null)
            {
                List<CItemStoreElement> list = new List<CItemStoreElement>();
                for (int i = 0; i < this.ItemStore.astArray.Length; i++)
                {
                    if (this.ItemStore.astArray[i].iId != id)
                    {
                        list.Add(this.ItemStore.astArray[i]);
                    }
                }
                if (list.Count == this.ItemStore.astArray.Length)
                {
                    return;
                }
                list.Add(new CItemStoreElement());
                this.ItemStore.astArray = list.ToArray();
                this.ItemStore.wCount--;
            }
        }

        /// <summary>
        /// Replaces the matching live slot and removes it if its count is zero or below. An
        /// unmatched item is written at index wCount and wCount grows, so the array needs a free
        /// slot there; the count is not checked on this path.
        /// </summary>
        public void SyncItem(CItemStoreElement item)
        {
            if (this.ItemStore != null)
            {
                for (int i = 0; i < this.ItemStore.wCount; i++)
                {
                    if (this.ItemStore.astArray[i].iId == item.iId)
                    {
                        this.ItemStore.astArray[i] = item;
                        if (this.ItemStore.astArray[i].iCount <= 0)
                        {
                            this.RemoveItemByID(item.iId);
                        }
                        return;
                    }
                }
                this.ItemStore.astArray[this.ItemStore.wCount] = item;
                this.ItemStore.wCount++;
            }
        }

        /// <summary>
        /// Only updates an item already in the first wCount slots; an unknown id is ignored, and a
        /// count of zero or below removes the item.
        /// </summary>
        public void SyncItemCount(int id, int count)
        {
            if (this.ItemStore != null)
            {
                for (int i = 0; i < this.ItemStore.wCount; i++)
                {
                    if (this.ItemStore.astArray[i].iId == id)
                    {
                        this.ItemStore.astArray[i].iCount = count;
                        if (this.ItemStore.astArray[i].iCount <= 0)
                        {
                            this.RemoveItemByID(id);
                        }
                        return;
                    }
                }
            }
        }
    }
}
