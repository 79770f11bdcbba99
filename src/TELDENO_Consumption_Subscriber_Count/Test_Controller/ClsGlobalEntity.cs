using System;
using InterfaceFramework;

namespace Test_Controller
{
    /// <summary>
    /// Class that will contain all the global variables
    /// used in this interface
    /// </summary>
    public class ClsGlobalEntity
    {
        public static String strDbServer { get; set; }
        public static string strDbName { get; set; }
        public static string strUserName { get; set; }
        /// <summary>
        /// Becomes the process exit code: 0 on success, 8 on any failure.
        /// </summary>
        public static int intRetCode { get; set; }
        public static ConsoleLogger objConsoleLogger { get; set; }
        /// <summary>
        /// Set by the ClsLoad constructor. It stays null if SqlServerHelper could not be built, and
        /// ReadSubscriberCount then fails the run.
        /// </summary>
        public static SqlServerHelper sqlHelperObject { get; set; }
    }
}
