// Stand-in for the handheld's sound output (a device; this machine has no sound card): it writes
// one line per sound to standard output, so a run shows which sound the game asked for.
using System;

namespace Stubs
{
	public class SoundDevice
	{
		public static void Play(string soundName)
		{
			Console.WriteLine("sound: " + soundName) ;
		}
	}
}
