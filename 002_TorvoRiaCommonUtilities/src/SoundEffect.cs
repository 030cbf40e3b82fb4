/*
 * The sounds the game can play; SoundUtilities.PlaySound hands on the member's name as text.
 */
namespace TorvoRia.Common.CompactFramework.Utilities
{
	public enum SoundEffect
	{
		WrongMove,
		BubblePop,
		Helpline,
		Tick,
		AlarmRinging,
		GameOver,
		Applause
	}
}
