using strange.extensions.command.impl;

namespace startup.te.se.com
{
	/// <summary>
	/// Runs once when StartupContext starts. StartupRoot keeps itself alive across scene loads and
	/// the client proper starts from Pocket3DProjectRoot, so this only records the start.
	/// </summary>
	public class StartCommand : Command
	{
		public override void Execute()
		{
			Log.D(ELogTag.StrangeIoc, "StartupContext started");
		}
	}
}
