/*
 * Lists redeem point settings as an HTML table, filtered by status, and applies delete or
 * status-change actions passed in the query string. Page_Load sets the session language and staff,
 * then opens one MySQL connection. Every service call in the page shares that connection, and
 * Page_Unload closes it. A del or stat value is handled before anything is drawn, and each action
 * redirects back to the bare page. On first load the status list is filled and page 1 (or the
 * requested page) is built with status "-1"; picking a status rebuilds from page 1.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MySql.Data.MySqlClient;

using POSMySQL.POSControl;
using ClsService;
using ClsGenTable;
using ClsUtils;
using System.Web.Security;

public partial class Redeem_RedeemManagement : System.Web.UI.Page 
{
    CDBUtil db = new CDBUtil();
    /// <summary>
    /// Replaced by connectionDB on each load; until then it is an unopened connection.
    /// </summary>
    MySqlConnection conn = new MySqlConnection();
    RedeemPointSettingService pointSettingService = new RedeemPointSettingService();
    RedeemPointTypeService pointTypeService = new RedeemPointTypeService();
    PropertyService property = new PropertyService();
    genTable generate = new genTable();
    Utils util = new Utils();

    protected void connectionDB()
    {
        String dbName = "";
        String dbServer = "";

        // A missing DBName or DBServer key makes ToString throw here.
        dbName = System.Web.Configuration.WebConfigurationManager.AppSettings["DBName"].ToString();
        dbServer = System.Web.Configuration.WebConfigurationManager.AppSettings["DBServer"].ToString();

        conn = db.EstablishConnection(dbServer, dbName);
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Set on every request, so the later reads always see language 2 and staff 1.
        Session["LangID"] = 2;
        Session["StaffID"] = 1;
        lbError.Text = "";

        if (Session["LangID"] != null)
        {
            int intLangID = Convert.ToInt32(Session["LangID"]);
            int intStaffID = Convert.ToInt32(Session["StaffID"]);
            int intPage = 1;
            String status = "-1";
            String strParam = "";

            linkAddRedeemData.PostBackUrl = "addRedeemManagement.aspx";
            connectionDB();

            if (Request.QueryString.Get("page") != null)
            {
                // A non-numeric page value makes Convert.ToInt32 throw a FormatException.
                intPage = Convert.ToInt32(Request.QueryString.Get("page"));
            }
            if (Request.QueryString.Get("del") != null)
            {
                strParam = Request.QueryString.Get("del");
                // A non-empty del redirects, which ends the request, so the stat step and the
                // table build never run.
                deleteRedeemManagementData(strParam);
            }
            if (Request.QueryString.Get("stat") != null)
            {
                strParam = Request.QueryString.Get("stat");
                changeStatRedeemManagementData(strParam);
            }
            if (!IsPostBack)
            {
                createDDListStatus();
                // Postbacks skip this, so a status change is drawn only by
                // ddListStatus_SelectedIndexChanged.
                createRedeemManagementTable(intLangID, intPage, status);
            }
        }
    }
    protected void Page_Unload(object sender, EventArgs e)
    {
        conn.Close();
    }
    protected void createDDListStatus()
    {
        // Parallel arrays: the item at each index gets the value at the same index, so "Inactive"
        // carries "0" and "All" carries "-1".
        String[] redeemStatText = { "All", "Active", "Inactive" };
        String[] redeemStatValue = { "-1", "1", "0" };

        for (int intLoop = 0; intLoop < redeemStatText.Length; intLoop++)
        {
            ddListStatus.Items.Insert(intLoop, redeemStatText[intLoop]);
            ddListStatus.Items[intLoop].Value = redeemStatValue[intLoop];
        }
    }
    protected void createRedeemManagementTable(int lang, int page, String status)
    {
        lbTable.Text = "";
        // The status is "-1", "1" or "0" from the list, passed through unchanged.
        DataTable dtablePointSetting = pointSettingService.getRedeemPointSettingByActivatedByPointType(db, conn, status, "1,2,3");
        DataTable dtablePointType = pointTypeService.getRedeemPointType(db, conn);
        DataTable dtableProperty = property.getProperty(db, conn);

        lbTable.Text = generate.createRedeemManagementDataTable(dtablePointSetting, dtablePointType, dtableProperty, lang, page);
    }
    protected void ddListStatus_SelectedIndexChanged(object sender, EventArgs e)
    {
        String selectStat = "-1";
        int intLang = Convert.ToInt32(Session["LangID"]);
        int intPage = 1;

        selectStat = ddListStatus.SelectedValue;
        createRedeemManagementTable(intLang, intPage, selectStat);
    }
    protected void deleteRedeemManagementData(String id)
    {
        int intStaffID = Convert.ToInt32(Session["StaffID"]);

        // An empty value, as from "?del=", does nothing and the page carries on loading.
        if (id != "")
        {
            pointSettingService.deleteRedeemPointSetting(db, conn, id, intStaffID.ToString());
            Response.Redirect("RedeemManagement.aspx");
        }
    }
    protected void changeStatRedeemManagementData(String id)
    {
        int intStaffID = Convert.ToInt32(Session["StaffID"]);

        if (id != "")
        {
            // Expects two parts joined by an underscore, e.g. "12_1" gives "12" and "1"; a value
            // with no underscore leaves index 1 out of range.
            String[] RedeemPointSettingNo = id.Split('_');

            pointSettingService.changeStatRedeemPointSetting(db, conn, RedeemPointSettingNo[0], RedeemPointSettingNo[1], intStaffID.ToString());
            Response.Redirect("RedeemManagement.aspx");
        }
    }
}
