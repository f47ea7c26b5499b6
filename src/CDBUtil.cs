/*
 * Builds a MySQL connection from a server and database name and returns it already opened, ready
 * for queries.
 */
using System;

using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    public class CDBUtil
    {
        public MySqlConnection EstablishConnection(String server, String dbName)
        {
            MySqlConnection conn = new MySqlConnection("Server=" + server + ";Database=" + dbName + ";Uid=pos;Pwd=pos");

            conn.Open();
            return conn;
        }
    }
}
