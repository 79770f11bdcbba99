// Stand-in for InterfaceFramework's ConsoleLogger (the maker's library is not published):
// writes each message as one line to standard output or standard error.
using System;

namespace InterfaceFramework
{
    public class ConsoleLogger
    {
        #region Public Methods
        public void Write(string strMessage)
        {
            Console.Out.WriteLine(strMessage);
        }

        public void WriteErr(string strMessage)
        {
            Console.Error.WriteLine(strMessage);
        }
        #endregion Public Methods
    }
}
