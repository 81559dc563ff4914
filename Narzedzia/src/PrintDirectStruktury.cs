/*
 * Two structures marshalled to the Windows spooler. DOCINFO describes a print job for
 * StartDocPrinter. PRINTER_INFO_2 receives the details of one printer from the buffer the spooler
 * fills. Both follow the native layouts field by field, so their order must stay as it is.
 */
using System;
using System.Runtime.InteropServices;

namespace Narzedzia
{
    /// <summary>
    /// DOC_INFO_1 of winspool (Unicode: StartDocPrinter is imported with CharSet.Unicode).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DOCINFO
    {
        /// <summary>
        /// Each string is passed as a pointer to a null-terminated UTF-16 string, and a null string
        /// becomes a null pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)] public string pDocName;
        [MarshalAs(UnmanagedType.LPWStr)] public string pOutputFile;
        [MarshalAs(UnmanagedType.LPWStr)] public string pDataType;
    }

    /// <summary>
    /// PRINTER_INFO_2 of winspool in its ANSI form (filled by GetPrinterA).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct PRINTER_INFO_2
    {
        /// <summary>
        /// Under CharSet.Ansi each string field is read from a pointer to an ANSI string inside the
        /// buffer the spooler filled.
        /// </summary>
        public string pServerName;
        public string pPrinterName;
        public string pShareName;
        public string pPortName;
        public string pDriverName;
        public string pComment;
        public string pLocation;
        /// <summary>
        /// Stays a raw pointer into the same buffer and can be read with Marshal.PtrToStructure
        /// only while that buffer is alive.
        /// </summary>
        public IntPtr pDevMode;
        public string pSepFile;
        public string pPrintProcessor;
        public string pDatatype;
        public string pParameters;
        public IntPtr pSecurityDescriptor;
        /// <summary>
        /// The uint fields match the native 32-bit DWORD members.
        /// </summary>
        public uint Attributes;
        public uint Priority;
        public uint DefaultPriority;
        public uint StartTime;
        public uint UntilTime;
        public uint Status;
        public uint cJobs;
        public uint AveragePPM;
    }
}
