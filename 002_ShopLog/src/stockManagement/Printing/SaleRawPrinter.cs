/*
 * Sends a prepared byte buffer to the Windows spooler as one RAW document of one page, so the
 * bytes reach the printer without driver rendering. Print opens the printer, then starts the
 * document and the page, writes the bytes, ends the page and the document, and closes the handle.
 * Any step that reports failure throws a Win32Exception carrying the last OS error.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace stockManagement
{
    /// <summary>Sends raw ESC/POS bytes to a Windows printer as a RAW spooler job (winspool). Throws on failure.</summary>
    public static class SaleRawPrinter
    {
        /// <summary>
        /// Mirrors the spooler's DOC_INFO_1 structure, so the field order must stay as it is.
        /// Passing level 1 to StartDocPrinter selects this layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFO
        {
            public string pDocName;
            /// <summary>
            /// Left null, so the job goes to the printer and not to a file.
            /// </summary>
            public string pOutputFile;
            public string pDataType;
        }

        /// <summary>
        /// SetLastError is what lets Marshal.GetLastWin32Error read the failure code after each of
        /// these calls.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In] DOCINFO pDocInfo);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

        public static void Print(string printerName, byte[] data)
        {
            IntPtr printer;
            // A failed open throws a Win32Exception, which the filter below lets through. Only a
            // missing spooler library or entry point is rewrapped, with a translated message.
            try
            {
                if (!OpenPrinter(printerName, out printer, IntPtr.Zero))
                    throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // No Windows spooler on this system (e.g. Mono on Linux).
                throw new Exception(string.Format(AppLanguage.T("Raw printing needs the Windows print spooler, which is not available here.\r\n\r\nPrinter: {0}"), printerName), ex);
            }

            // From here on the handle exists, so the outer finally closes it on every path. The
            // inner finally ends the document once StartDocPrinter has succeeded.
            try
            {
                if (!StartDocPrinter(printer, 1, new DOCINFO { pDocName = "ShopLog Bill", pDataType = "RAW" }))
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                try
                {
                    if (!StartPagePrinter(printer))
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    int written;
                    bool ok = WritePrinter(printer, data, data.Length, out written);
                    // The page is ended before the check, so a failed or short write still closes
                    // it. A write that reports fewer bytes than the buffer holds counts as a
                    // failure.
                    EndPagePrinter(printer);
                    if (!ok || written != data.Length)
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                finally
                {
                    EndDocPrinter(printer);
                }
            }
            finally
            {
                ClosePrinter(printer);
            }
        }
    }
}
