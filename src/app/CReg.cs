/*
 * Keeps a run count as the value times under Software\RenreZa in the current user's registry hive.
 * IsRegeditExit writes a count of 0 only when the key is missing, so it has to run before
 * GetRegistData, which opens the key read-only.
 */
using Microsoft.Win32;

namespace RenreZa.app
{
    /// <summary>
    /// 试用次数: the trial run count kept in the registry
    /// </summary>
    class CReg
    {
        const string KeyName = @"Software\RenreZa";

        public void IsRegeditExit()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName))
            {
                if (key == null)
                {
                    WTRegedit(0);
                }
            }
        }

        public int GetRegistData()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName))
            {
                // A key with no times value gives the default 0.
                return (int)key.GetValue("times", 0);
            }
        }

        public void WTRegedit(int times)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                // CreateSubKey opens the key for writing, or creates it, so this overwrites any
                // earlier count.
                key.SetValue("times", times);
            }
        }
    }
}
