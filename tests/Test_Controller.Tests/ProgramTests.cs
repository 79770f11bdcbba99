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
        // Runs the program through its entry point and returns what it wrote
        private static string RunProgram(params string[] args)
        {
            StringWriter oWriter = new StringWriter();
            Console.SetOut(oWriter);
            Console.SetError(oWriter);
            typeof(ClsGlobalEntity).Assembly.EntryPoint.Invoke(null, new object[] { args });
            return oWriter.ToString();
        }
        #endregion Helpers

        #region Tests
        [Fact]
        public void WrongParameterCountIsRefused()
        {
            string strOutput = RunProgram("localhost", "teldeno", "teldeno");

            Assert.Contains("Parameters are not valid.", strOutput);
            Assert.Equal(8, ClsGlobalEntity.intRetCode);
        }

        [Fact]
        public void SubscriberCountIsLogged()
        {
            // Three subscribers in the database that stubs/postgres.sh starts
            using (NpgsqlConnection oConnection = new NpgsqlConnection("Host=localhost;Database=teldeno;Username=teldeno;Password=teldeno"))
            {
                oConnection.Open();
                new NpgsqlCommand("DELETE FROM dbo.subscriber; INSERT INTO dbo.subscriber VALUES (1), (2), (3)", oConnection).ExecuteNonQuery();
            }

            string strOutput = RunProgram("localhost", "teldeno", "teldeno", "teldeno");

            Assert.Contains("Subscriber Count is 3", strOutput);
            Assert.Equal(0, ClsGlobalEntity.intRetCode);
        }

        [Fact]
        public void DatabaseErrorIsLoggedWithoutCount()
        {
            string strOutput = RunProgram("localhost", "teldeno", "teldeno", "wrong");

            Assert.Contains("password authentication failed", strOutput);
            Assert.DoesNotContain("Subscriber Count", strOutput);
        }
        #endregion Tests
    }
}
