/*
 * Runs the controller in-process by invoking its assembly entry point with argument arrays,
 * captures everything it writes to standard output and error in one buffer, and checks that text
 * and the returned exit code. The shared static SQL helper is cleared before each run, so one
 * run's helper can't carry into the next.
 */
using System;
using System.IO;
using Npgsql;
using Test_Controller;
using Xunit;

namespace Test_Controller.Tests
{
    public class ProgramTests
    {
        #region Helpers
        /// <summary>
        /// Overwritten by every RunProgram call, so asserts see only the latest run's code.
        /// </summary>
        private int intExitCode;

        // Runs the program through its entry point as a new process would and returns what it wrote
        private string RunProgram(params string[] args)
        {
            StringWriter oWriter = new StringWriter();
            Console.SetOut(oWriter);
            Console.SetError(oWriter);
            // Without this reset, a helper left by an earlier run in the same process would stay
            // set.
            ClsGlobalEntity.sqlHelperObject = null;
            // Invoke returns object, so the entry point's int result is converted; args is wrapped
            // as its single parameter.
            intExitCode = Convert.ToInt32(typeof(ClsGlobalEntity).Assembly.EntryPoint.Invoke(null, new object[] { args }));
            return oWriter.ToString();
        }
        #endregion Helpers

        #region Tests
        [Fact]
        public void WrongParameterCountIsRefused()
        {
            // Three arguments where four are needed.
            string strOutput = RunProgram("localhost", "teldeno", "teldeno");

            Assert.Contains("Parameters are not valid.", strOutput);
            Assert.Equal(8, intExitCode);
        }

        [Fact]
        public void SubscriberCountIsLogged()
        {
            // Three subscribers in the database that stubs/postgres.sh starts
            using (NpgsqlConnection oConnection = new NpgsqlConnection("Host=localhost;Database=teldeno;Username=teldeno;Password=teldeno"))
            {
                oConnection.Open();
                // Deleting first makes the count exactly 3 whatever earlier runs left behind.
                new NpgsqlCommand("DELETE FROM dbo.subscriber; INSERT INTO dbo.subscriber VALUES (1), (2), (3)", oConnection).ExecuteNonQuery();
            }

            string strOutput = RunProgram("localhost", "teldeno", "teldeno", "teldeno");

            Assert.Contains("Subscriber Count is 3", strOutput);
            Assert.Equal(0, intExitCode);
        }

        [Fact]
        public void DatabaseErrorIsLoggedWithoutCount()
        {
            string strOutput = RunProgram("localhost", "teldeno", "teldeno", "wrong");

            Assert.Contains("password authentication failed", strOutput);
            Assert.DoesNotContain("Subscriber Count", strOutput);
            Assert.Equal(8, intExitCode);

            // A server name the helper can't be set up with
            strOutput = RunProgram("localhost:abc", "teldeno", "teldeno", "teldeno");

            Assert.Contains("Sql Helper object is null", strOutput);
            Assert.Equal(8, intExitCode);
        }
        #endregion Tests
    }
}
