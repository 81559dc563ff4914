/*
 * Sends text straight to a Windows printer through the spooler functions of winspool.drv, and
 * reads a printer's status record. An instance keeps the printer name, the text and a RAW DOCINFO
 * built in the constructor. Print then opens the printer, starts a document and a page, writes the
 * text, and ends and closes them in that order. Each failed step becomes an Exception with a
 * translated message. Status is static and separate from this state: it opens the printer, asks
 * GetPrinter for level 2 data in two calls and returns the result as a PRINTER_INFO_2.
 */
using System;
using System.Data.Common;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using Kontrolki;

namespace Narzedzia
{
    #region CLASS:PrintDirect

    public class PrintDirect
    {
        /// <summary>
        /// pDefault is passed as 0, so the printer is opened with no defaults structure. On
        /// success, phPrinter receives the handle that every later spooler call uses.
        /// </summary>
        [DllImportAttribute("winspool.drv", EntryPoint = "OpenPrinter",
    CharSet = CharSet.Unicode, ExactSpelling = false
    , CallingConvention = CallingConvention.StdCall)]
        
        public static extern bool OpenPrinter(string pPrinterName, ref IntPtr phPrinter, int pDefault);
        /// <summary>
        /// Level 1 tells the spooler that pDocInfo has the DOC_INFO_1 layout. The call returns the
        /// job identifier, or 0 on failure.
        /// </summary>
        [DllImportAttribute("winspool.drv", EntryPoint = "StartDocPrinter",
            CharSet = CharSet.Unicode, ExactSpelling = false,
            CallingConvention = CallingConvention.StdCall)]

        public static extern Int32 StartDocPrinter(IntPtr hPrinter, Int32 Level, ref DOCINFO pDocInfo);
        [DllImportAttribute("winspool.drv", EntryPoint = "StartPagePrinter", CharSet = CharSet.Unicode,
            ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);
        /// <summary>
        /// CharSet.Ansi marshals the string as ANSI bytes. Print passes the character count as the
        /// byte count, which matches only while each character becomes one byte.
        /// </summary>
        [DllImportAttribute("winspool.drv", EntryPoint = "WritePrinter",
            CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, string data, Int32 buf, ref Int32 pcWritten);
        [DllImportAttribute("winspool.drv", EntryPoint = "EndPagePrinter", CharSet = CharSet.Unicode,
     ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);
        [DllImportAttribute("winspool.drv", EntryPoint = "EndDocPrinter", CharSet = CharSet.Unicode,
     ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);
        [DllImportAttribute("winspool.drv", EntryPoint = "ClosePrinter", CharSet = CharSet.Unicode,
     ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// Binds the ANSI entry point. When called with a zero-sized buffer it fails, but reports
        /// the size it needs in dwNeeded, which is how Status sizes its buffer.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "GetPrinterA", SetLastError = true, CharSet = CharSet.Ansi,
          ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool GetPrinter(IntPtr hPrinter, Int32 dwLevel, IntPtr pPrinter, Int32 dwBuf,
            out Int32 dwNeeded);

        /// <summary>
        /// Bit flags of a printer status word. Several can be set at once, so test each one with a
        /// bitwise AND, e.g. (status &amp; PRINTER_STATUS_PAPER_OUT) != 0.
        /// </summary>
        public const int PRINTER_STATUS_BUSY = 0x00000200;
        public const int PRINTER_STATUS_DOOR_OPEN = 0x00400000;
        public const int PRINTER_STATUS_ERROR = 0x00000002;
        public const int PRINTER_STATUS_INITIALIZING = 0x00008000;
        public const int PRINTER_STATUS_IO_ACTIVE = 0x00000100;
        public const int PRINTER_STATUS_MANUAL_FEED = 0x00000020;
        public const int PRINTER_STATUS_NO_TONER = 0x00040000;
        public const int PRINTER_STATUS_NOT_AVAILABLE = 0x00001000;
        public const int PRINTER_STATUS_OFFLINE = 0x00000080;
        public const int PRINTER_STATUS_OUT_OF_MEMORY = 0x00200000;
        public const int PRINTER_STATUS_OUTPUT_BIN_FULL = 0x00000800;
        public const int PRINTER_STATUS_PAGE_PUNT = 0x00080000;
        public const int PRINTER_STATUS_PAPER_JAM = 0x00000008;
        public const int PRINTER_STATUS_PAPER_OUT = 0x00000010;
        public const int PRINTER_STATUS_PAPER_PROBLEM = 0x00000040;
        public const int PRINTER_STATUS_PAUSED = 0x00000001;
        public const int PRINTER_STATUS_PENDING_DELETION = 0x00000004;
        public const int PRINTER_STATUS_PRINTING = 0x00000400;
        public const int PRINTER_STATUS_PROCESSING = 0x00004000;
        public const int PRINTER_STATUS_TONER_LOW = 0x00020000;
        public const int PRINTER_STATUS_USER_INTERVENTION = 0x00100000;
        public const int PRINTER_STATUS_WAITING = 0x00002000;
        public const int PRINTER_STATUS_WARMING_UP = 0x00010000;

        //Members...
        private IntPtr m_hPrinter;
        /// <summary>
        /// Built once by the constructor and passed by reference to StartDocPrinter on every Print
        /// call.
        /// </summary>
        private DOCINFO m_DocInfo;
        private string m_strPrinterName;
        private string m_strPrintText;

        /// <summary>
        /// p_strDocName must not be null, because its Length is read. An empty name becomes "PRINT
        /// JOB". The RAW data type makes the spooler pass the bytes to the printer without driver
        /// formatting.
        /// </summary>
        public PrintDirect(string p_strPrinterName, string p_strDocName, string p_strPrintText)
        {
            m_hPrinter = new IntPtr(0);
            m_DocInfo = new DOCINFO();

            if (p_strDocName.Length > 0)
                m_DocInfo.pDocName = p_strDocName;
            else
                m_DocInfo.pDocName = "PRINT JOB";

            m_DocInfo.pDataType = "RAW";

            m_strPrinterName = p_strPrinterName;
            m_strPrintText = p_strPrintText;
        }

        /// <summary>
        /// Returns a default PRINTER_INFO_2 instead of throwing whenever the printer cannot be
        /// opened or queried. Callers can tell a failure only from the contents of the record.
        /// </summary>
        public static PRINTER_INFO_2 Status(string p_strPrinterName)
        {
            IntPtr hPrinter = new IntPtr(0);
            PRINTER_INFO_2 PinfoOut = new PRINTER_INFO_2();

            try
            {
                if (!OpenPrinter(p_strPrinterName, ref hPrinter, 0))
                {
                    return PinfoOut;
                }
            }
            catch
            {
                return PinfoOut;
            }

            Int32 PinfoNeeded = 0, PinfoSize = 0;

            // The first call only measures. With no buffer, GetPrinter writes the required byte
            // count into PinfoNeeded, and 0 there means the query failed.
            GetPrinter(hPrinter, 2, IntPtr.Zero, 0, out PinfoNeeded);

            if (PinfoNeeded == 0)
            {
                ClosePrinter(hPrinter);
                return PinfoOut;
            }

            // Unmanaged buffer of exactly the reported size. Each return path below frees it and
            // closes the handle.
            IntPtr Pinfo = Marshal.AllocHGlobal(PinfoNeeded);

            //Pinter to hold the PrinterInfo structure returned.
            PinfoSize = Convert.ToInt32(GetPrinter(hPrinter, 2, Pinfo, PinfoNeeded,
                out PinfoNeeded));

            // Convert.ToInt32 turns the bool result into 1 or 0, so 0 here means the second call
            // failed.
            if (PinfoSize == 0)
            {
                Marshal.FreeHGlobal(Pinfo);
                ClosePrinter(hPrinter);
                return PinfoOut;
            }

            // Copies the level 2 data into a managed structure before the buffer is freed and the
            // handle is closed.
            PinfoOut = (PRINTER_INFO_2)Marshal.PtrToStructure(Pinfo, typeof(PRINTER_INFO_2));
            Marshal.FreeHGlobal(Pinfo);
            ClosePrinter(hPrinter);
            return PinfoOut;
        }

        //Opens the print, prints the text and closes the printer...
        public bool Print()
        {
            //Do some basic checking to see if all the variables have values...
            if (m_strPrinterName.Length == 0)
                throw new Exception(Napisy.Napis("Nie ustawiono drukarki"));

            // An empty printer name or empty text stops the print before any spooler call. A null
            // value would throw a NullReferenceException instead.
            if (m_strPrintText.Length == 0)
                throw new Exception(Napisy.Napis("Nie ustawiono nazwy dokumentu"));

            // The handle is stored in m_hPrinter so the later steps and the cleanup share it. Any
            // exception here, including the one thrown inside the try, is rethrown with its
            // message appended as details.
            try
            {
                //Try to open the printer
                if (!OpenPrinter(m_strPrinterName, ref m_hPrinter, 0))
                    throw new Exception(Napisy.Napis("Nie udało się otworzyć wydruku"));
            }
            catch (Exception ex)
            {
                throw new Exception(Napisy.Napis("Nie udało się otworzyć wydruku") + "\n" + Napisy.Napis("Szczegóły:")
                    + "\n" + ex.Message);
            }

            // If the document cannot be started, only the printer is closed, since nothing else is
            // open yet.
            try
            {
                //Start Doc printing
                if (StartDocPrinter(m_hPrinter, 1, ref m_DocInfo) == 0)
                {
                    ClosePrinter(m_hPrinter);
                    throw new Exception(Napisy.Napis("Nie udało się rozpocząć wydruku"));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(Napisy.Napis("Nie udało się rozpocząć wydruku") + "\n" + 
                    Napisy.Napis("Szczegóły:") + "\n" + ex.Message);
            }

            // A failed page start must end the already started document before the printer is
            // closed, so the spooler calls stay paired.
            try
            {
                //Start Page printing
                if (StartPagePrinter(m_hPrinter) == false)
                {
                    EndDocPrinter(m_hPrinter);
                    ClosePrinter(m_hPrinter);
                    throw new Exception(Napisy.Napis("Nie udało się rozpocząć wydruku strony"));
                }
            }
            catch (Exception ex)
            {
                EndDocPrinter(m_hPrinter);
                ClosePrinter(m_hPrinter);
                throw new Exception(Napisy.Napis("Nie udało się rozpocząć wydruku strony") + "\n" +
                    Napisy.Napis("Szczegóły:") + "\n" + ex.Message);
            }

            //Write the text to the printer...
            bool bSuccess = false;
            Int32 dwWitten = 0;

            try
            {
                // dwWitten receives the number of bytes the spooler actually accepted.
                bSuccess = WritePrinter(m_hPrinter, m_strPrintText, m_strPrintText.Length, ref dwWitten);
            }
            catch (Exception ex)
            {
                bSuccess = false;
                throw new Exception(Napisy.Napis("Nie udało się zapisać do drukarki") + "\n" + 
                    Napisy.Napis("Szczegóły:") + "\n" + ex.Message);
            }

            // Check to see if correct number of bytes were written.
            if (m_strPrintText.Length != dwWitten)
            {
                // A short write counts as a failure even when WritePrinter returned true. For
                // example, 100 characters with dwWitten 80 ends in the exception below.
                bSuccess = false;
            }

            // Page, document and printer are closed in reverse order of opening before the result
            // is checked, so a short write still releases the handle.
            EndPagePrinter(m_hPrinter);
            EndDocPrinter(m_hPrinter);
            ClosePrinter(m_hPrinter);
            
            if (!bSuccess)
            {
                throw new Exception(Napisy.Napis("Nie udało się wydrukować"));
            }
          
            // This is the only return. Every failure leaves through an exception, so Print never
            // returns false.
            return true;
        }
    }
    #endregion CLASS:PrintDirect
}
