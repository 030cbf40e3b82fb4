/*
 * Holds app-wide static state (the current game, the unlock flag, two volume levels and a key
 * string) behind plain get/set properties, and keeps the unlock state in the registry. UnlockApp
 * checks an owner name and code against a fixed expression through RPNUtilities and, if the code
 * passes, writes a TimeStamp value under a LocalMachine subkey. CheckAppUnlocked reports unlocked
 * when that subkey holds any value and caches the answer in the static flag. LockApp deletes the
 * TimeStamp value and clears the flag. Helpers also format the assembly version, test the runtime
 * version and fetch the owner name.
 */
#region
using System;
using System.Security;
using System.Windows.Forms;
using TorvoRia.Common.CompactFramework;
using TorvoRia.Trivia.QuizEngine;
using TorvoRia.Common.Utilities;
using OpenNETCF.Win32;
using System.Reflection;
#endregion

namespace QuizMaster
{
	public class Global
	{
        #region Private variables
        private static Game currentGame;

        /// <summary>
        /// Starts false and is refreshed from the registry only by CheckAppUnlocked, while
        /// UnlockApp and LockApp set it directly.
        /// </summary>
        private static bool appUnlocked = false;

        private static int musicVolume = 0;

        private static int sfxVolume = 1;

        private static string encryptionKey  = "ENCRYPTION_KEY_PLACEHOLDER";

        /// <summary>
        /// Passed unchanged to RPNUtilities.ValidateRPNCode as the rule a code must satisfy, so
        /// editing it changes which codes unlock the app.
        /// </summary>
        private static string rpnString = "i 0 == 7 * Key + c 4 * +";
        #endregion

		public Global()
		{
		}

        public static Game CurrentGame
        {
            get { return currentGame; }
            set { currentGame = value; }
        }

        public static bool AppUnlocked
        {
            get
            {
                return appUnlocked;
            }
            set
            {
                appUnlocked = value;
            }
        }

        public static int SfxVolume
        {
            get
            {
                return sfxVolume;
            }
            set
            {
                sfxVolume = value;
            }
        }

        public static int MusicVolume
        {
            get
            {
                return musicVolume;
            }
            set
            {
                musicVolume = value;
            }
        }

        public static string EncryptionKey
        {
            get
            {
                return encryptionKey;
            }
            set
            {
                encryptionKey = value;
            }
        }

        #region Unlocking
        /// <summary>
        /// The unlock state is judged by how many values this LocalMachine subkey holds, not by
        /// what they contain.
        /// </summary>
        private static string registrationRegistryKeyName = @"Software\Microsoft\QM\LastInvoked";

        public static bool CheckAppUnlocked()
        {
            // This local hides the static field of the same name, which is why the cache is
            // written below through Global.appUnlocked.
            bool appUnlocked = false;

            RegistryKey appRegKey = Global.GetAppRegistryKey();
            // Any value counts, not just TimeStamp, so a subkey holding some other value also
            // reports unlocked.
            if(appRegKey.ValueCount != 0)
            {
                appUnlocked = true;
            }
            appRegKey.Close();
            
            Global.appUnlocked = appUnlocked;
                    
            return appUnlocked;
        }

        private static RegistryKey GetAppRegistryKey()
        {
            // CreateSubKey opens the subkey or creates it when absent, so a first run yields an
            // empty key and reads as locked; every caller closes the key it gets.
            RegistryKey appRegKey = (RegistryKey)OpenNETCF.Win32.Registry.LocalMachine.CreateSubKey(registrationRegistryKeyName);
            return appRegKey;
        }
        
        public static void LockApp()
        {
            RegistryKey appRegKey = Global.GetAppRegistryKey();
            appRegKey.DeleteValue("TimeStamp");
            appRegKey.Close();

            Global.appUnlocked = false;
        }
        
        public static bool UnlockApp(string ownerName, string code)
        {
            bool validCode = false;

            // An invalid code skips the registry entirely and returns false, leaving the current
            // unlock state as it was.
            validCode = RPNUtilities.ValidateRPNCode(ownerName, rpnString, code);

            if(validCode)
            {
                // save value 
                RegistryKey appRegKey = Global.GetAppRegistryKey();
                try
                {
                    // The flag is set before the write, and the catch swallows any failure, so a
                    // failed SetValue still unlocks this session while the next CheckAppUnlocked
                    // reads the registry as locked.
                    appUnlocked = true;
                    // Only the presence of this value is ever checked, so its text is
                    // informational.
                    string timeStamp = DateTime.Now.ToShortDateString() + " - " + DateTime.Now.ToShortTimeString();
                    appRegKey.SetValue("TimeStamp",timeStamp);
                }
                catch(Exception)
                {
                }
                finally
                {
                    if(appRegKey != null)
                        appRegKey.Close();
                }
            }
            return validCode;
        }
        #endregion 

        public static string GetVersion()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            AssemblyName an = asm.GetName();
            string version = String.Format("{0:D}.{1:D}.{2:D}",an.Version.Major,an.Version.Minor,an.Version.Build);
            return version;
        }

        public static bool CheckMinimumVersion()
        {
            bool CorrectVersion = false;
            if(Environment.Version.Major >= 1 && Environment.Version.Minor >= 0 && Environment.Version.Build >= 3316 && Environment.Version.Revision >= 0)
            {
                CorrectVersion = true;
            }

            return CorrectVersion;
        }

        public static string GetOwnerName()
        {
            // A new GeneralUtilities is created on each call, and the owner-name lookup is
            // delegated to it.
            GeneralUtilities generalUtilities = new GeneralUtilities();
            return generalUtilities.GetOwnerName();
        }
    }
}
