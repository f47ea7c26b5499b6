/*
 * Runs MySQL statements for redeem point settings and reads the point type and property lookup
 * tables, each on a connection the caller has already opened; values go in as parameters, and
 * queries return their first result table.
 */
using System;
using System.Data;

using MySql.Data.MySqlClient;

using POSMySQL.POSControl;

namespace ClsService
{
    public class RedeemPointSettingService
    {
        /// <summary>
        /// pointTypes is a comma-separated ID list matched by FIND_IN_SET, such as "1,3"; a status
        /// of -1 keeps both active and inactive rows, while deleted rows are always left out.
        /// </summary>
        public DataTable getRedeemPointSettingByActivatedByPointType(CDBUtil db, MySqlConnection conn, String status, String pointTypes)
        {
            return MySqlHelper.ExecuteDataset(conn, "SELECT * FROM RedeemPointSetting WHERE Deleted = 0 AND FIND_IN_SET(PointTypeID, @types) AND (@status = -1 OR Activated = @status) ORDER BY RedeemPointSettingID",
                new MySqlParameter("@types", pointTypes), new MySqlParameter("@status", status)).Tables[0];
        }
        /// <summary>
        /// Marks the row as deleted and records the staff ID instead of removing it, which hides it
        /// from the listing query.
        /// </summary>
        public void deleteRedeemPointSetting(CDBUtil db, MySqlConnection conn, String id, String staffID)
        {
            MySqlHelper.ExecuteNonQuery(conn, "UPDATE RedeemPointSetting SET Deleted = 1, UpdateStaffID = @staff WHERE RedeemPointSettingID = @id",
                new MySqlParameter("@id", id), new MySqlParameter("@staff", staffID));
        }
        public void changeStatRedeemPointSetting(CDBUtil db, MySqlConnection conn, String id, String status, String staffID)
        {
            MySqlHelper.ExecuteNonQuery(conn, "UPDATE RedeemPointSetting SET Activated = @status, UpdateStaffID = @staff WHERE RedeemPointSettingID = @id",
                new MySqlParameter("@id", id), new MySqlParameter("@status", status), new MySqlParameter("@staff", staffID));
        }
    }

    public class RedeemPointTypeService
    {
        public DataTable getRedeemPointType(CDBUtil db, MySqlConnection conn)
        {
            return MySqlHelper.ExecuteDataset(conn, "SELECT * FROM RedeemPointType").Tables[0];
        }
    }

    public class PropertyService
    {
        public DataTable getProperty(CDBUtil db, MySqlConnection conn)
        {
            return MySqlHelper.ExecuteDataset(conn, "SELECT * FROM Property").Tables[0];
        }
    }
}
