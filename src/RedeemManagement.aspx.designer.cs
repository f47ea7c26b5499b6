using System.Web.UI.WebControls;

public partial class Redeem_RedeemManagement
{
    protected Label lbError;
    protected LinkButton linkAddRedeemData;
    protected DropDownList ddListStatus;
    protected Label lbTable;
}
