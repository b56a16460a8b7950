/*
 * Signs a user in when the login button is clicked. The entered user name and password are first
 * checked against administrator values in the application settings, then against the first row
 * that the sp_tbUserMaster stored procedure returns. A match stores the role, name and id in
 * session and redirects. Administrators go to HomePage.aspx and other users go to the
 * received-challan form. A failure shows a JavaScript alert that is registered as a startup
 * script.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;

public partial class frmLogin : System.Web.UI.Page
{
    AccessDB dbobj = new AccessDB();
    DataSet DScc = new DataSet();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every load, postbacks included, so the cursor always returns to the user-name
        // box.
        txtuser.Focus();
    }
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        string Msg = "";
        string msgbox = "";

        // If either box is empty, nothing happens: there is no message and no redirect.
        if (!string.IsNullOrEmpty(txtuser.Text) && !string.IsNullOrEmpty(txtPassword.Text))
        {
            string AdminLoginUserName = ConfigurationManager.AppSettings["AdminLoginUserName"].Trim();
            string AdminLoginPassword = ConfigurationManager.AppSettings["AdminLoginPassword"].Trim();
            string AdminName = ConfigurationManager.AppSettings["AdminName"].Trim();
            // The entered text is compared untrimmed here, although the settings are trimmed, so a
            // trailing space in either box fails this check and falls through to the database
            // path.
            if (AdminLoginUserName == txtuser.Text && AdminLoginPassword == txtPassword.Text)
            {
                Session["UserId"] = "0";
                Session["UserRole"] = "admin";
                Session["UserName"] = AdminName;

                // Response.Redirect(string) ends the response by throwing, so nothing after it
                // runs for the administrator.
                Response.Redirect("HomePage.aspx");
            }
            else
            {

                dbobj.dbManager.Open();
                // Thirteen slots are filled by index from 0 to 12, so this count must grow with
                // any added parameter.
                dbobj.dbManager.CreateParameters(13);
                dbobj.dbManager.AddParameters(0, "@flag", 6, ParameterDirection.Input);
                dbobj.dbManager.AddParameters(1, "@UserId", 0, ParameterDirection.Input);
                dbobj.dbManager.AddParameters(2, "@UserNm", "", ParameterDirection.Input);
                dbobj.dbManager.AddParameters(3, "@UserAddress", "", ParameterDirection.Input);
                dbobj.dbManager.AddParameters(4, "@UserPhone", "", ParameterDirection.Input);
                dbobj.dbManager.AddParameters(5, "@UserLoginID", txtuser.Text.Trim(), ParameterDirection.Input);
                dbobj.dbManager.AddParameters(6, "@UserLoginPass", txtPassword.Text.Trim(), ParameterDirection.Input);
                dbobj.dbManager.AddParameters(7, "@RoleID", "0", ParameterDirection.Input);
                dbobj.dbManager.AddParameters(8, "@DeptID", "0", ParameterDirection.Input);
                dbobj.dbManager.AddParameters(9, "@TestCatID", "", ParameterDirection.Input);

                // The three output parameters are never read back; only the returned tables are
                // used.
                dbobj.dbManager.AddParameters(10, "@ResultId", 0, ParameterDirection.Output);
                dbobj.dbManager.AddParameters(11, "@OutParaID", "inoutparam", ParameterDirection.Output, 150);
                dbobj.dbManager.AddParameters(12, "@OutParaTable", "inoutparam", ParameterDirection.Output, 150);

                DScc = dbobj.dbManager.ExecuteDataSet(CommandType.StoredProcedure, "sp_tbUserMaster");
                // Only the first row of the first table is used, and any further rows are ignored.
                if (DScc.Tables.Count > 0 && DScc.Tables[0].Rows.Count > 0)
                {

                    // Both sides are trimmed before comparing, so "abc " typed matches a stored
                    // "abc".
                    if (txtPassword.Text.Trim() != DScc.Tables[0].Rows[0]["UserLoginPass"].ToString().Trim())
                    {

                        Msg += "Incorrect Password. ";
                        msgbox = "<script language=\"javascript\">alert('" + Msg + "');</script>";
                        // Because of the fixed key "UserMessage", only the first script under that
                        // key is kept per request; false means the script already carries its own
                        // tags.
                        ScriptManager.RegisterStartupScript(this.Page, typeof(System.Web.UI.Page), "UserMessage", msgbox, false);
                        return;
                    }
                    else
                    {
                        Session["UserRole"] = DScc.Tables[0].Rows[0]["RoleNm"].ToString().Trim();
                        Session["UserName"] = DScc.Tables[0].Rows[0]["UserNm"].ToString().Trim();
                        Session["UserId"] = DScc.Tables[0].Rows[0]["UserId"].ToString();
                        Response.Redirect("~/MasterForms/Receivedchallan.aspx");
                    }
                }
                else
                {
                    Msg += "Invalid Credentials / User is not Valid.!";
                    msgbox = "<script language=\"javascript\">alert('" + Msg + "');</script>";
                    ScriptManager.RegisterStartupScript(this.Page, typeof(System.Web.UI.Page), "UserMessage", msgbox, false);
                }
            }
        }
    }
}
