/*
 * Declares a void callback that receives a single bool confirmation flag.
 */
namespace com.tencent.branevik.happy28
{
    public delegate void OnBuyGoldCallback(bool bConfirm);
}
