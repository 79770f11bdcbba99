/*
 * Console entry point that takes four arguments: server, database, user and password. It stores
 * the first three in the shared ClsGlobalEntity fields, then builds ClsLoad and returns its code
 * as the exit code.
 */
using System;
using InterfaceFramework;

namespace Test_Controller
{
    class Program : ClsGlobalEntity
    {
        static int Main(string[] args)
        {
            // Created first because ClsLoad and every later message write through this shared
            // logger.
            ClsGlobalEntity.objConsoleLogger = new ConsoleLogger();
            
            // Parameters count
            if (args.Length != 4)
            {
                Console.WriteLine("Parameters are not valid.");
                ClsGlobalEntity.intRetCode = 8;
                return ClsGlobalEntity.intRetCode;
            }

            ClsGlobalEntity.objConsoleLogger.Write("Parameters Passed - Count: " + Convert.ToString(args.Length));

            ClsGlobalEntity.strDbServer = Convert.ToString(args[0]).Trim();
            ClsGlobalEntity.strDbName = Convert.ToString(args[1]).Trim();
            ClsGlobalEntity.strUserName = Convert.ToString(args[2]).Trim();
            // The password goes straight to ClsLoad and is kept out of the shared fields and the
            // log lines below.
            String strDbPassword = Convert.ToString(args[3]).Trim();

            ClsGlobalEntity.objConsoleLogger.Write("DB Server " + Convert.ToString(args[0]).Trim());
            ClsGlobalEntity.objConsoleLogger.Write("DB Name " + Convert.ToString(args[1]).Trim());
            ClsGlobalEntity.objConsoleLogger.Write("User Name " + Convert.ToString(args[2]).Trim());

            ClsLoad clsLoadObj = new ClsLoad(strDbPassword);
            ClsGlobalEntity.intRetCode = clsLoadObj.ExecuteInterface();
            return ClsGlobalEntity.intRetCode;
        }
    }
}
