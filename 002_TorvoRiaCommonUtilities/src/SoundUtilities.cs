namespace TorvoRia.Common.CompactFramework.Utilities
{
	/// <summary>
	/// Plays the game's sound effects through the platform's sound output.
	/// </summary>
	public class SoundUtilities
	{
		//constructor
		public SoundUtilities()
		{
		}

		//class methods
		public void PlaySound(SoundEffect soundEffect)
		{
			Stubs.SoundDevice.Play(soundEffect.ToString()) ;
		}
	}
}
