/*
 * A signal type that carries an ItemDetails, plus the read-only item id and count pair that it
 * carries.
 */
using strange.extensions.signal.impl;
using strange.extensions.signal.api;

namespace com.tencent.branevik.happy28
{
    public class BuyingItemsSignal : Signal<ItemDetails>
    {

    }
}

public class ItemDetails
{
    private int _ItemID;
    private int _Nums;

    /// <summary>
    /// The count defaults to 1 when only an id is given. Neither value can change after
    /// construction.
    /// </summary>
    public ItemDetails(int itemid, int nums = 1)
    {
        this._ItemID = itemid;
        this._Nums = nums;
    }

    public int Nums
    {
        get
        {
            return this._Nums;
        }
    }

    public int ItemID
    {
        get
        {
            return this._ItemID;
        }
    }

}
