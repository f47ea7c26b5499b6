/*
 * Turns redeem point settings into one page of HTML table rows, taking each property name and
 * language-specific point type name from the lookup tables, and adds status-toggle links, delete
 * links and page number links.
 */
using System;
using System.Data;

namespace ClsGenTable
{
    public class genTable
    {
        const int intPageSize = 10;

        public String createRedeemManagementDataTable(DataTable dtablePointSetting, DataTable dtablePointType, DataTable dtableProperty, int lang, int page)
        {
            String html = "<table border='1'>";
            int intRows = dtablePointSetting.Rows.Count;

            // Page 2 covers rows 10 through 19, stopping early at the row count; a page past the
            // end yields an empty table.
            for (int intLoop = (page - 1) * intPageSize; intLoop < page * intPageSize && intLoop < intRows; intLoop++)
            {
                DataRow row = dtablePointSetting.Rows[intLoop];
                DataRow[] property = dtableProperty.Select("PropertyID = " + row["PropertyID"]);
                DataRow[] pointType = dtablePointType.Select("PointTypeID = " + row["PointTypeID"] + " AND LangID = " + lang);
                int intActivated = Convert.ToInt32(row["Activated"]);

                // The status link carries the ID and the opposite flag, so an active row (1) links
                // with _0; missing lookups leave blank cells.
                html += "<tr><td>" + (property.Length > 0 ? property[0]["PropertyName"] : "") + "</td><td>" + (pointType.Length > 0 ? pointType[0]["PointTypeName"] : "")
                    + "</td><td>" + row["PointValue"] + "</td><td>" + row["RedeemValue"] + "</td><td><a href='RedeemManagement.aspx?stat=" + row["RedeemPointSettingID"] + "_" + (1 - intActivated)
                    + "'>" + (intActivated == 1 ? "Active" : "Inactive") + "</a></td><td><a href='RedeemManagement.aspx?del=" + row["RedeemPointSettingID"] + "'>Delete</a></td></tr>";
            }
            html += "</table>";
            // Links appear only when rows exceed one page; 25 rows give links 1, 2 and 3.
            for (int intLoop = 1; intRows > intPageSize && (intLoop - 1) * intPageSize < intRows; intLoop++)
            {
                html += "<a href='RedeemManagement.aspx?page=" + intLoop + "'>" + intLoop + "</a> ";
            }
            return html;
        }
    }
}
