// The host example: plays Unity's part (first scene, frame loop, scene loads) and reads a player's commands from standard input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

namespace PocketHost
{
	public static class Program
	{
		const float FrameSeconds = 1f / 30f;

		static readonly ConcurrentQueue<string> s_Lines = new ConcurrentQueue<string>();
		static volatile bool s_InputClosed;

		public static int Main(string[] args)
		{
			Thread reader = new Thread(ReadInput);
			reader.IsBackground = true;
			reader.Start();

			Scenes.Start();

			Stopwatch clock = Stopwatch.StartNew();
			double last = clock.Elapsed.TotalSeconds;
			double waitUntil = 0;
			while (!EngineHost.QuitRequested)
			{
				double now = clock.Elapsed.TotalSeconds;
				if (now >= waitUntil)
				{
					string line;
					if (s_Lines.TryDequeue(out line))
					{
						float seconds;
						if (!Command(line.Trim(), out seconds))
						{
							break;
						}
						waitUntil = now + seconds;
					}
					else if (s_InputClosed && s_Lines.IsEmpty)
					{
						break;
					}
				}
				float dt = (float)(now - last);
				last = now;
				EngineHost.Frame(Math.Min(Math.Max(dt, 0.001f), 0.1f));
				double spare = FrameSeconds - (clock.Elapsed.TotalSeconds - now);
				if (spare > 0)
				{
					Thread.Sleep(TimeSpan.FromSeconds(spare));
				}
			}
			Console.Out.WriteLine("[Host] quit");
			Console.Out.Flush();
			return 0;
		}

		static void ReadInput()
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
			{
				s_Lines.Enqueue(line);
			}
			s_InputClosed = true;
		}

		/// <summary>
		/// Runs one command; false on quit. seconds: how long to run frames before the next command.
		/// </summary>
		static bool Command(string line, out float seconds)
		{
			seconds = 0f;
			if (line.Length == 0 || line.StartsWith("#"))
			{
				return true;
			}
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space);
			string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			switch (verb)
			{
			case "tap":
				Say(Scenes.Tap(rest));
				break;
			case "type":
				{
					// The path may hold spaces ("UI Root/..."): the text is the last word, or nothing
					// when the whole line names an object.
					int cut = rest.LastIndexOf(' ');
					if (cut < 0 || Scenes.Find(rest) != null)
					{
						Say(Scenes.Type(rest, ""));
					}
					else
					{
						Say(Scenes.Type(rest.Substring(0, cut), rest.Substring(cut + 1)));
					}
				}
				break;
			case "drag":
				{
					// drag <path> <dx> <dy>: the path may hold spaces, the two numbers are the last words.
					string[] w = rest.Split(' ');
					float dx, dy;
					if (w.Length < 3 || !float.TryParse(w[w.Length - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out dx) || !float.TryParse(w[w.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out dy))
					{
						Say("drag <path> <dx> <dy>");
						break;
					}
					Say(Scenes.Drag(string.Join(" ", w, 0, w.Length - 2), dx, dy));
				}
				break;
			case "wait":
				if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					Say("wait <seconds>");
				}
				break;
			case "background":
				{
					// The app in the background that long: paused, no frames, then back (OnApplicationPause).
					float away;
					if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out away))
					{
						Say("background <seconds>");
						break;
					}
					EngineHost.ApplicationPause(true);
					Say("in the background for " + rest + " s");
					Thread.Sleep(TimeSpan.FromSeconds(away));
					EngineHost.ApplicationPause(false);
					Say("back from the background");
				}
				break;
			case "show":
				Console.Out.Write(Scenes.Show(rest));
				break;
			case "activate":
				Say(Scenes.Activate(rest));
				break;
			case "quit":
				return false;
			default:
				Say("commands: tap <path> | type <path> <text> | drag <path> <dx> <dy> | wait <seconds> | background <seconds> | show [path] | activate <path> | quit");
				break;
			}
			return true;
		}

		static void Say(string text)
		{
			Console.Out.WriteLine("[Host] " + text);
			Console.Out.Flush();
		}
	}
}
