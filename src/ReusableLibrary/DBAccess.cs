using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ReusableLibrary
{
    /// <summary>
    /// Runs queries against SQL Server. A failure gives null, and its message is kept for
    /// GetLastError.
    /// </summary>
    public class DBAccess
    {
        private readonly string connectionString;
        private string lastError = "";

        public DBAccess(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DataTable GetData(string query, Dictionary<string, object> parameters)
        {
            try
            {
                using (var connection = new SqlConnection(connectionString))
                using (var command = new SqlCommand(query, connection))
                {
                    if (parameters != null)
                    {
                        foreach (var p in parameters)
                        {
                            command.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
                        }
                    }
                    var table = new DataTable();
                    new SqlDataAdapter(command).Fill(table);
                    return table;
                }
            }
            catch (Exception e)
            {
                lastError = e.Message;
                return null;
            }
        }

        public string GetLastError()
        {
            return lastError;
        }
    }
}
