using strange.extensions.command.impl;

namespace pocket.tencent.com
{
    /// <summary>
    /// Runs once when Pocket3DContext starts, after mapBindings. The SDKs, the logo and the login
    /// scene are left to Pocket3DProjectRoot.Start, so this only records that the bindings are live.
    /// </summary>
    public class StartCommand : Command
    {
        public override void Execute()
        {
            Log.D(ELogTag.StrangeIoc, "Pocket3DContext started");
        }
    }
}
