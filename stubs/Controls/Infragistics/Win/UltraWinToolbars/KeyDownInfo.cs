// Stand-in for the absent part of the controls library: the characters that the key being pressed produces (for key tips and mnemonics).
namespace Infragistics.Win.UltraWinToolbars
{
	internal class KeyDownInfo
	{
		private char[] characters;

		internal KeyDownInfo(char[] characters)
		{
			this.characters = characters ?? new char[0];
		}

		internal char[] Characters
		{
			get { return this.characters; }
		}
	}
}
