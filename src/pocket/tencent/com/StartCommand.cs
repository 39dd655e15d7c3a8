using strange.extensions.command.impl;

namespace pocket.tencent.com
{
    /// <summary>
    /// Runs once when Pocket3DContext starts, after mapBindings, inside Pocket3DProjectRoot.Awake
    /// (the first scene's objects, "AudioRootObject" among them, exist by then). The SDKs, the logo
    /// and the login scene are left to Pocket3DProjectRoot.Start; GameSound has to be initialised
    /// before anything plays or pauses a sound.
    /// </summary>
    public class StartCommand : Command
    {
        public override void Execute()
        {
            Log.D(ELogTag.StrangeIoc, "Pocket3DContext started");
            GameSound.Instance.Initialize();
        }
    }
}
