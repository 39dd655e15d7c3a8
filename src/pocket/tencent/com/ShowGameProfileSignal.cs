using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    /// <summary>
    /// Shows a player's profile from inside a game room; carries the player's uin. Runs
    /// ShowGameProfileCommand.
    /// </summary>
    public class ShowGameProfileSignal : Signal<uint>
    {
    }
}
