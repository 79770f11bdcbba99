/*
 * Runs one stored procedure that reports a subscriber count, logs the count and turns the outcome
 * into a process exit code. The constructor builds the shared SqlServerHelper from connection
 * values already placed in ClsGlobalEntity, so those values and the logger must be set first.
 * ExecuteInterface calls ReadSubscriberCount, which opens the helper, runs the procedure, reads
 * SUB_COUNT from the first row and then disposes the helper. Errors are logged there and rethrown
 * so ExecuteInterface can map them to code 8.
 */
using System;
using System.Data;
using System.Text;
using System.Diagnostics;
using InterfaceFramework;

namespace Test_Controller
{
    class ClsLoad : ClsGlobalEntity
    {
        #region Constructor / Initializer
        /// <summary>
        /// A failure here is only logged, so sqlHelperObject stays null on a first run and
        /// ReadSubscriberCount later reports it.
        /// </summary>
        public ClsLoad(string strPassword)
        {
            //############################################################
            // Initialize the sql helper class with the databse values
            //############################################################
            try
            {
                ClsGlobalEntity.sqlHelperObject = new SqlServerHelper(ClsGlobalEntity.objConsoleLogger, ClsGlobalEntity.strDbName, ClsGlobalEntity.strUserName, strPassword, ClsGlobalEntity.strDbServer);
                ClsGlobalEntity.objConsoleLogger.Write("Database Connection Established!!");
            }
            catch (Exception oExp)
            {
                ClsGlobalEntity.objConsoleLogger.Write(oExp.Message + Environment.NewLine + oExp.StackTrace);
            }
        }
        #endregion Constructor / Initializer

        #region Public Methods
        
        public int ExecuteInterface()
        {
            try
            {
                ReadSubscriberCount();
                // 0 marks success; any exception from the read, such as a missing helper or a
                // non-numeric count, becomes 8 below.
                ClsGlobalEntity.intRetCode = 0;
            }
            catch (Exception oExp)
            {
                ClsGlobalEntity.objConsoleLogger.WriteErr(oExp.Message);
                ClsGlobalEntity.intRetCode = 8;
            }
            return ClsGlobalEntity.intRetCode;
        }

        public int ReadSubscriberCount()
        {
            int iSubscriberCount = 0;
            DataSet oDSData = new DataSet();
            try
            {
                if (ClsGlobalEntity.sqlHelperObject != null )
                {
                    StringBuilder strProcedureName = new StringBuilder();
                    // Qualifies the procedure with the database name: for example, strDbName
                    // "Sales" gives "Sales.dbo.tpzp_cust_sub_count".
                    strProcedureName.Append(ClsGlobalEntity.strDbName);
                    strProcedureName.Append(".dbo.");
                    strProcedureName.Append("tpzp_cust_sub_count");
                    ClsGlobalEntity.sqlHelperObject.Open();
                    oDSData = ClsGlobalEntity.sqlHelperObject.ExecuteProcedure(strProcedureName.ToString());
                }
                else
                {
                    ClsGlobalEntity.objConsoleLogger.Write("Sql Helper object is null");
                    // The constructor could not set up the helper: the run fails
                    throw new Exception("Sql Helper object is null");
                }

                // Only the first row of the first table is read, and an empty or null SUB_COUNT
                // makes Convert.ToInt32 throw. An empty result is only logged and returns 0, so
                // the run still exits with 0.
                if (oDSData != null && oDSData.Tables.Count > 0 && oDSData.Tables[0].Rows.Count > 0)
                {
                    // Read subscriber count
                    iSubscriberCount = Convert.ToInt32(oDSData.Tables[0].Rows[0]["SUB_COUNT"].ToString());
                    ClsGlobalEntity.objConsoleLogger.Write("Subscriber Count is " + iSubscriberCount);
                }
                else
                {
                    ClsGlobalEntity.objConsoleLogger.Write("Dataset is null ");
                }
            }
            catch (Exception oExp)
            {
                ClsGlobalEntity.objConsoleLogger.WriteErr(oExp.Message);    
                // Rethrowing lets ExecuteInterface set the failure code, so the message is logged
                // twice.
                throw;
            }
            finally
            {
                // Disposes the shared helper whether the procedure succeeded or threw.
                if(ClsGlobalEntity.sqlHelperObject != null)
                {
                    ClsGlobalEntity.sqlHelperObject.Dispose();
                }
                
            }
            return iSubscriberCount;
        }
        #endregion Public Methods
    }
}
