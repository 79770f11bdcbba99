using System;
using System.IO;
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
        #endregion Tests
    }
}
