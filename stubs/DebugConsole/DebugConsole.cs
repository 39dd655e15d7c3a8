// Stand-in for the DebugConsole plug-in (on-screen debug console): holds the watched variables by name, shows nothing.
using System.Collections.Generic;

public class DebugConsole
{
	private static Dictionary<string, WatchVarBase> s_watchVars = new Dictionary<string, WatchVarBase>();

	///A later variable with the same name replaces the earlier one
	public static void RegisterWatchVar(WatchVarBase watchVar)
	{
		s_watchVars[watchVar.Name] = watchVar;
	}

	public static void UnRegisterWatchVar(string name)
	{
		s_watchVars.Remove(name);
	}
}
