/*
 * Wraps the Windows Forms clipboard calls, retrying writes and turning failures into return
 * values, and calls the Win32 CloseClipboard after each failure before going on.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;

namespace JSON.GTA.Utilities
{
    public static class ClipboardUtility
    {
        public static bool SetText(string val)
        {
            // Null returns false without touching the clipboard; otherwise up to five attempts are
            // made before the method gives up with false.
            if (val != null)
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        // Empty or whitespace-only text clears the clipboard instead of storing
                        // it.
                        if (string.IsNullOrWhiteSpace(val))
                        {
                            System.Windows.Forms.Clipboard.Clear();
                        }
                        else
                        {
                            System.Windows.Forms.Clipboard.SetText(val);
                        }
                        return true;
                    }
                    catch
                    {
                        CloseClipboard();
                    }
                }
            return false;
        }
        public static string GetText()
        {
            try
            {
                return System.Windows.Forms.Clipboard.GetText();
            }
            catch
            {
                CloseClipboard();
            }
            // A read is tried once, and any failure yields an empty string.
            return string.Empty;
        }
        [DllImport("user32.dll", EntryPoint = "CloseClipboard", CharSet = CharSet.Auto)]
        public static extern bool CloseClipboard();

    }
}
