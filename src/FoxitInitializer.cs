using foxit.common;

namespace MelbeTor
{
    /// <summary>
    /// Static wrapper around the Foxit SDK that keeps the library initialized once per process.
    /// </summary>
    public class FoxitInitializer
    {
        // Simple flag to track bind state
        public static bool IsLibraryInitialized { get; private set; } = false;

        // Initialize the Foxit library (one time only)
        public static void InitializeEngine()
        {
            // SDK key
            string sn = "<FOXIT_SERIAL_NUMBER>";
            string key = "<FOXIT_LICENSE_KEY>";

            // The flag check is not locked, so concurrent first calls may each call Initialize.
            if (!IsLibraryInitialized)
            {
                ErrorCode error_code = foxit.common.Library.Initialize(sn, key);
                if (error_code != ErrorCode.e_ErrSuccess)
                {
                    // Throw exception so the caller knows it failed
                    throw new Exception($"Foxit Library Initialize Error: {error_code}");
                }

                // Set only after a successful Initialize, so a failed attempt is retried on the
                // next call.
                IsLibraryInitialized = true;
            }
        }

        /// <summary>
        /// Release does not reset IsLibraryInitialized, so later calls skip initialization.
        /// </summary>
        public static void ShutdownEngine()
        {
            try
            {
                foxit.common.Library.Release();
            }
            catch (Exception)
            {
                // Ignore errors during shutdown
            }
        }

        /// <summary>
        /// Returns false on any failure, so "not tagged" and "unreadable" cannot be told apart.
        /// </summary>
        public static bool IsPdfTagged(string inputFile)
        {
            try
            {
                InitializeEngine();

                using (var doc = new foxit.pdf.PDFDoc(inputFile))
                {
                    doc.Load(null); // Needed to access IsTaggedPDF()
                    return doc.IsTaggedPDF();
                }
            }
            catch (Exception)
            {
                // If we can't read the file (corrupt, scanned, truncated), we return FALSE.
                return false;
            }
        }
    }
}
