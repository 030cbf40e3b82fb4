#region
using System.Windows.Forms;
using OpenNETCF.Win32;
#endregion

namespace QuizMaster
{
    /// <summary>
    /// The base of the program's dialogs. Their settings have a registry key of their own, never
    /// Global's registration key, where Global.CheckAppUnlocked counts any value as unlocked.
    /// </summary>
	public class BaseForm : Form
	{
        private const string appRegistryKeyName = @"Software\TorvoRia\QuizMaster";

		public BaseForm()
		{
		}

        protected RegistryKey GetAppRegistryKey()
        {
            return OpenNETCF.Win32.Registry.LocalMachine.CreateSubKey(appRegistryKeyName);
        }
	}
}
