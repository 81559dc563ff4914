/*
 * A sequential ANSI layout of the Win32 DEVMODE with its display fields, passed by value to
 * user32. The native side reads it by offset, so field order and sizes must not change. dmSize
 * tells it how large the structure is.
 */
using System.Runtime.InteropServices;

/// <summary>
/// DEVMODE of user32 in its ANSI form, with the display fields of the union (User_32).
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
public struct DEVMODE1
{
    /// <summary>
    /// ByValTStr with SizeConst 32 embeds a fixed 32-character buffer in the struct, and longer
    /// names are cut to fit.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string dmDeviceName;
    public short dmSpecVersion;
    public short dmDriverVersion;
    public short dmSize;
    public short dmDriverExtra;
    public int dmFields;
    public int dmPositionX;
    public int dmPositionY;
    public int dmDisplayOrientation;
    public int dmDisplayFixedOutput;
    public short dmColor;
    public short dmDuplex;
    public short dmYResolution;
    public short dmTTOption;
    public short dmCollate;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string dmFormName;
    public short dmLogPixels;
    /// <summary>
    /// The display fields from here to dmDisplayFrequency are counted as valid only when their bits
    /// are set in dmFields.
    /// </summary>
    public int dmBitsPerPel;
    public int dmPelsWidth;
    public int dmPelsHeight;
    public int dmDisplayFlags;
    public int dmDisplayFrequency;
    public int dmICMMethod;
    public int dmICMIntent;
    public int dmMediaType;
    public int dmDitherType;
    public int dmReserved1;
    public int dmReserved2;
    public int dmPanningWidth;
    public int dmPanningHeight;
}
