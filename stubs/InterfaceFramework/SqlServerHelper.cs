// Stand-in for InterfaceFramework's SqlServerHelper (the maker's library is not published):
// SQL Server can't be had here, so it hands on to PostgreSQL through Npgsql.
using System.Data;
using Npgsql;

namespace InterfaceFramework
{
    public class SqlServerHelper
    {
        private readonly NpgsqlConnection oConnection;

        #region Constructor / Initializer
        public SqlServerHelper(ConsoleLogger objConsoleLogger, string strDbName, string strUserName, string strPassword, string strDbServer)
        {
            NpgsqlConnectionStringBuilder oBuilder = new NpgsqlConnectionStringBuilder();
            oBuilder.Host = strDbServer;
            oBuilder.Database = strDbName;
            oBuilder.Username = strUserName;
            oBuilder.Password = strPassword;
            oConnection = new NpgsqlConnection(oBuilder.ConnectionString);
        }
        #endregion Constructor / Initializer

        #region Public Methods
        public void Open()
        {
            oConnection.Open();
        }

        // Runs the routine and returns what it read
        public DataSet ExecuteProcedure(string strProcedureName)
        {
            DataSet oDSData = new DataSet();
            using (NpgsqlDataAdapter oAdapter = new NpgsqlDataAdapter("SELECT * FROM " + strProcedureName + "()", oConnection))
            {
                oAdapter.Fill(oDSData);
            }
            return oDSData;
        }

        public void Dispose()
        {
            oConnection.Dispose();
        }
        #endregion Public Methods
    }
}
