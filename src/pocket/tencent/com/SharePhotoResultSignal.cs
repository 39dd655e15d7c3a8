/*
 * StrangeIoC signal type whose listeners receive an ApolloResult.
 */
using strange.extensions.signal.impl;



namespace pocket.tencent.com



{
	public class SharePhotoResultSignal : Signal<Apollo.ApolloResult>

	{



	}



}
