/*
 * Declares P/Invoke entry points in user32.dll for reading and changing display modes, with the
 * Win32 constants they use. EnumDisplaySettings takes ENUM_CURRENT_SETTINGS as modeNum to read the
 * current mode, and ChangeDisplaySettings returns a DISP_CHANGE code.
 */
using System.Runtime.InteropServices; //InteropServices

class User_32
{
    public const int ENUM_CURRENT_SETTINGS = -1;
    public const int CDS_UPDATEREGISTRY = 0x01;
    public const int CDS_TEST = 0x02;

    public const int DISP_CHANGE_SUCCESSFUL = 0;
    public const int DISP_CHANGE_RESTART = 1;
    public const int DISP_CHANGE_FAILED = -1;

    [DllImport("user32.dll")]
    public static extern int EnumDisplaySettings(
        string deviceName,
        int modeNum,
        ref DEVMODE1 devMode);

    [DllImport("user32.dll")]
    public static extern int ChangeDisplaySettings(
         ref DEVMODE1 devMode,
         int flags);
}
