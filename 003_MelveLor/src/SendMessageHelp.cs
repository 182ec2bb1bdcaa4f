/*
 * Turns named on-screen key commands into synthesized keystrokes through the Win32 keybd_event
 * call. SendMess upper-cases the text, prefixes "cmd" and passes it to SendKeymsg. SendKeymsg
 * matches the result against a fixed list of commands and sends the chosen virtual-key code as a
 * press followed by a release. Null, empty, whitespace-only or unmatched commands send nothing.
 */
using System.Runtime.InteropServices;

namespace MelveLor
{
	public class SendMessageHelp
	{
		[DllImport("User32.dll", EntryPoint = "keybd_event")]
		public static extern void keybd_event(byte bVK, byte bScan, int dwFlags, int dwExtraInfo);

		public static void SendMess(string windowName, string strMsg)
		{
			// The whitespace check comes before ToUpper, so a null strMsg returns here instead of
			// throwing on the call below.
			if (!string.IsNullOrWhiteSpace(strMsg))
			{
				// Upper-casing lets "b" and "B" both reach the "cmdB" branch, which sends code 66.
				// Text with no case, such as "中/英" or "←", passes through unchanged.
				SendKeymsg("cmd" + strMsg.ToUpper());
			}
		}

		/// <summary>
		/// Each branch compares the whole string exactly, so "cmdAB" matches nothing and nothing is
		/// sent. The "cmdABC" branch is reached only when strMsg is "abc" in any letter case.
		/// </summary>
		private static void SendKeymsg(string name)
		{
			if (name == "cmdABC")
			{
				AddKeyBoardINput(20);
			}
			else if (name == "cmd1")
			{
				addNumkeyINput(49);
			}
			else if (name == "cmd2")
			{
				addNumkeyINput(50);
			}
			else if (name == "cmd3")
			{
				addNumkeyINput(51);
			}
			else if (name == "cmd4")
			{
				addNumkeyINput(52);
			}
			else if (name == "cmd5")
			{
				addNumkeyINput(53);
			}
			else if (name == "cmd6")
			{
				addNumkeyINput(54);
			}
			else if (name == "cmd7")
			{
				addNumkeyINput(55);
			}
			else if (name == "cmd8")
			{
				addNumkeyINput(56);
			}
			else if (name == "cmd9")
			{
				addNumkeyINput(57);
			}
			else if (name == "cmd0")
			{
				addNumkeyINput(48);
			}
			else if (name == "cmdA")
			{
				AddKeyBoardINput(65);
			}
			else if (name == "cmdB")
			{
				AddKeyBoardINput(66);
			}
			else if (name == "cmdC")
			{
				AddKeyBoardINput(67);
			}
			else if (name == "cmdD")
			{
				AddKeyBoardINput(68);
			}
			else if (name == "cmdE")
			{
				AddKeyBoardINput(69);
			}
			else if (name == "cmdF")
			{
				AddKeyBoardINput(70);
			}
			else if (name == "cmdG")
			{
				AddKeyBoardINput(71);
			}
			else if (name == "cmdH")
			{
				AddKeyBoardINput(72);
			}
			else if (name == "cmdI")
			{
				AddKeyBoardINput(73);
			}
			else if (name == "cmdJ")
			{
				AddKeyBoardINput(74);
			}
			else if (name == "cmdK")
			{
				AddKeyBoardINput(75);
			}
			else if (name == "cmdL")
			{
				AddKeyBoardINput(76);
			}
			else if (name == "cmdM")
			{
				AddKeyBoardINput(77);
			}
			else if (name == "cmdN")
			{
				AddKeyBoardINput(78);
			}
			else if (name == "cmdO")
			{
				AddKeyBoardINput(79);
			}
			else if (name == "cmdP")
			{
				AddKeyBoardINput(80);
			}
			else if (name == "cmdQ")
			{
				AddKeyBoardINput(81);
			}
			else if (name == "cmdR")
			{
				addNumkeyINput(82);
			}
			else if (name == "cmdS")
			{
				AddKeyBoardINput(83);
			}
			else if (name == "cmdT")
			{
				AddKeyBoardINput(84);
			}
			else if (name == "cmdU")
			{
				AddKeyBoardINput(85);
			}
			else if (name == "cmdV")
			{
				AddKeyBoardINput(86);
			}
			else if (name == "cmdW")
			{
				AddKeyBoardINput(87);
			}
			else if (name == "cmdX")
			{
				AddKeyBoardINput(88);
			}
			else if (name == "cmdY")
			{
				AddKeyBoardINput(89);
			}
			else if (name == "cmdZ")
			{
				AddKeyBoardINput(90);
			}
			else if (name == "cmd←")
			{
				AddKeyBoardINput(8);
			}
			else if (name == "cmdENTER")
			{
				AddKeyBoardINput(13);
			}
			else if (name == "cmdSPACEBAR")
			{
				AddKeyBoardINput(32);
			}
			else if (name == "cmd.")
			{
				addNumkeyINput(190);
			}
			else if (name == "cmdLESSTHAN")
			{
				addNumkeyINput(188);
			}
			else if (name == "cmdGREATERTHAN")
			{
				addNumkeyINput(190);
			}
			else if (name == "cmd@")
			{
				// Flag 0 is a key-down and flag 2 a key-up, so key 16 stays held while 50 is
				// tapped and is released afterwards. Reordering these calls would send the tap of
				// 50 without the held key.
				keybd_event(16, 0, 0, 0);
				AddKeyBoardINput(50);
				keybd_event(16, 0, 2, 0);
			}
			else if (name == "cmd中/英")
			{
				addNumkeyINput(16);
			}
			else if (name == "cmd^A")
			{
				// Same pattern as above, with key 17 held down around the tap of 65.
				keybd_event(17, 0, 0, 0);
				AddKeyBoardINput(65);
				keybd_event(17, 0, 2, 0);
			}
		}

		/// <summary>
		/// Sends a down event then an up event for the same code, making one complete keystroke.
		/// Both helpers have identical bodies, so which helper a branch calls doesn't change what
		/// is sent.
		/// </summary>
		private static void addNumkeyINput(byte input)
		{
			keybd_event(input, 0, 0, 0);
			keybd_event(input, 0, 2, 0);
		}

		private static void AddKeyBoardINput(byte input)
		{
			keybd_event(input, 0, 0, 0);
			keybd_event(input, 0, 2, 0);
		}
	}
}
