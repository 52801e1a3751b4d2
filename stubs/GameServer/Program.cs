// The game's server: not rebuilt, a plain stand-in. This is its command line: it runs
// GameServerHost on the port given by "--port N", else by GAME_SERVER_PORT, else 8765, and stops
// on Ctrl-C or at the end of standard input. GAME_GIFT_SWITCH sets the gift switch it sends.
using System;
using System.Threading;

internal static class Program
{
	static void Main(string[] args)
	{
		int port = 8765;
		string env = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
		if (!string.IsNullOrEmpty(env))
		{
			port = int.Parse(env);
		}
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--port")
			{
				port = int.Parse(args[i + 1]);
			}
		}

		GameServerHost host = new GameServerHost(port);
		// GAME_GIFT_SWITCH: the header's giftSwitch, which gift pack the game offers next ("1".."3").
		string giftSwitch = Environment.GetEnvironmentVariable("GAME_GIFT_SWITCH");
		if (!string.IsNullOrEmpty(giftSwitch))
		{
			host.GiftSwitch = giftSwitch;
		}
		host.Start();
		Console.WriteLine("GameServer listening on " + host.Url);

		ManualResetEvent done = new ManualResetEvent(false);
		Console.CancelKeyPress += (sender, e) => { e.Cancel = true; done.Set(); };
		Thread stdin = new Thread(() => { while (Console.In.ReadLine() != null) { } done.Set(); });
		stdin.IsBackground = true;
		stdin.Start();

		done.WaitOne();
		host.Stop();
	}
}
