/*
 * Exposes three Windows language identifiers through static properties. Each property calls its
 * kernel32 function on every read with no caching, so a change in the user's or system language
 * settings shows up on the next access.
 */
using System.Runtime.InteropServices;

namespace SOLRINIX.Bases
{
    public class Languages
    {
        /// <summary>
        /// Each import binds to the kernel32 export of the same name, and each export returns a
        /// 16-bit LANGID, hence the ushort return type.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetUserDefaultUILanguage")]
        private static extern ushort GetUserDefaultUILanguage();
        [DllImport("kernel32.dll", EntryPoint = "GetSystemDefaultLangID")]
        private static extern ushort GetSystemDefaultLangID();
        [DllImport("kernel32.dll", EntryPoint = "GetUserDefaultLangID")]
        private static extern ushort GetUserDefaultLangID();

        public static ushort UserDefaultUILanguage
        {
            get
            {
                return GetUserDefaultUILanguage();
            }
        }

        public static ushort UserDefaultLangID
        {
            get
            {
                return GetUserDefaultLangID();
            }
        }

        public static ushort SystemDefaultLangID
        {
            get
            {
                return GetSystemDefaultLangID();
            }
        }
    }
}
