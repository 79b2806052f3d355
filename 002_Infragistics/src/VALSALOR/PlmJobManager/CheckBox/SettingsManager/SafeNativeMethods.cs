/*
 * Declares shell32's ExtractAssociatedIcon, which returns an icon handle for a file and can write
 * the icon's source path and index back.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager
{
    [SuppressUnmanagedCodeSecurity]
    sealed internal class SafeNativeMethods
    {
        [DllImport("shell32.dll", EntryPoint = "ExtractAssociatedIcon")]
        internal static extern System.IntPtr ExtractAssociatedIcon(HandleRef hInst, StringBuilder iconPath, ref int index);
    }
}
