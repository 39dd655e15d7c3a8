/*
 * A separate signal type with the same single SnsInfo payload as SnsInfoShareSignal.
 */
using strange.extensions.signal.impl;

public class SnsShareSignal : Signal<SnsInfo>
{

}
