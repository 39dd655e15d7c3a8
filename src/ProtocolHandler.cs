
/// <summary>
/// Base for message handlers: each subclass reports its message ID and decodes incoming buffers in
/// OnRecvMessage. Sending goes through the delegate last stored by SetSendMessageDeleage.
/// </summary>
public abstract class ProtocolHandler
{
	public class Head
	{
		public ushort msgId;

		public ushort msgType;

		public uint msgSeq;

		public byte msgSourceType;

		public byte msgTargetType;

		public ushort msgSourceId;

		public ushort msgTargetId;
	}

	public delegate int SendMessageDelegate(ProtocolHandler.Head head, byte[] buffer, int length, uint flag, bool isCarryOptionalField);

	/// <summary>
	/// The three values are 1, 2 and 4, each a separate bit, so they can be ORed into one flag; for
	/// example, 1 | 2 gives 3.
	/// </summary>
	public const int BASEPROTOCOLHANDLER_ENCRYPT_ARITHMETIC_1 = 1;

	public const int BASEPROTOCOLHANDLER_REPLYMESSAGE = 2;

	public const int BASEPROTOCOLHANDLER_DEFAULT_SESSION_ID = 4;

	protected ProtocolHandler.SendMessageDelegate sendMessageDelegate;

	public void SetSendMessageDeleage(ProtocolHandler.SendMessageDelegate fn)
	{
		this.sendMessageDelegate = fn;
	}

	public abstract void OnRecvMessage(ref byte[] buffer, int size);

	public abstract ushort GetMsgId();
}
