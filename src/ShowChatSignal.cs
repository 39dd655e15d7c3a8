// file:	Asset\Resource\Lua\Modules\Chat\Signals\ShowChatSignal.cs
// summary:	Implements the show chat signal class

using strange.extensions.signal.impl;
/// <summary>
/// The int payload is passed on as given to listeners.
/// </summary>
public class ShowChatSignal : Signal<int>
{

}
