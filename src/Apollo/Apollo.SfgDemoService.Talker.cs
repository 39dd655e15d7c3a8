/*
 * Declares talker message kinds and callback shapes. Handlers with and without a receipt exist in
 * two forms: internal ones over ApolloTdr.IUnpackable and IPackable, and public generic ones
 * constrained to those interfaces. Two further delegates take native pointers.
 */
using System;

namespace Apollo 
{
    delegate void TalkerMessageHandler(object request, TalkerEventArgs e);

    public delegate void TalkerMessageHandler<T>(object request, TalkerEventArgs<T> e)
        where T : ApolloTdr.IUnpackable;

    enum TalkerMessageType
    {
        Notice,
        Request,
        Response,
    };
}
namespace Apollo
{
    delegate void TXPerformSelectorDelegate(IntPtr selector);

    delegate void UnitySendMessageDelegate(IntPtr obj, IntPtr method, IntPtr msg);

    delegate void TalkerMessageWithoutReceiptHandler(ApolloTdr.IUnpackable resp);
    /// <summary>
    /// The receipt is passed by ref, so a handler can replace the object the caller holds.
    /// </summary>
    delegate void TalkerMessageWithReceiptHandler(ApolloTdr.IUnpackable resp, ref ApolloTdr.IPackable receipt);

    public delegate void TalkerMessageWithoutReceiptHandler<TResp>(TResp resp)
        where TResp : ApolloTdr.IUnpackable;
    public delegate void TalkerMessageWithReceiptHandler<TResp, TReceipt>(TResp resp, ref TReceipt receipt)
        where TResp : ApolloTdr.IUnpackable where TReceipt : ApolloTdr.IPackable;

}
