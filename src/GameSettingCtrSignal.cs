/*
 * Signal carrying one string; GameSettingMediator shows its settings view whenever it fires.
 */
using strange.extensions.signal.impl;

public class GameSettingCtrSignal : Signal <string>
{

}
