/*
 * Signal whose single payload is an SnsInfo; dispatching it hands that instance to its listeners.
 */
using strange.extensions.signal.impl;
using Apollo;

public class SnsInfoShareSignal : Signal<SnsInfo>
{

}
