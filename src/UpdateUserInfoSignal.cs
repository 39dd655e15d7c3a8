/*
 * Parameterless signal that carries an injected player model for its listeners.
 */
using pocket.tencent.com;
using strange.extensions.signal.impl;

public class UpdateUserInfoSignal : Signal
{
    [Inject]
    public IPlayerModel PlayMode { get; set; }
}
