/*
 * Runs the start-up paths through Ui.Start, which logs in with a user and password, then opens the
 * named form with its arguments and passes the form to a callback, returning the alerts raised.
 * Other tests call DB, DB_Action and the register classes directly. Results are checked in the
 * BasicVar login fields, the main and LIS databases, the log file and the guide-sheet files. The
 * password test changes the shared admin password and sets it back to 123 at the end, so later
 * logins with 123 still work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Lorveto._6.BasicClass;
using Xunit;

namespace Lorveto.Tests
{
    /// <summary>The start: log in, register a walk-in with its guide sheet, change the password.</summary>
    public class ProgramTests
    {
        [Fact]
        public void Login_SetsTheUserAndRefusesAWrongPassword()
        {
            // A good login fills the static BasicVar fields with the user's name, id, offices and
            // permissions.
            Assert.True(DB.ISHaveSystemUser("admin", "123"));
            Assert.Equal("张医生", BasicVar.P_LoginUsername);
            Assert.Equal("1", BasicVar.P_LoginUserID);
            Assert.Contains("检验科", BasicVar.P_LoginUserOffice);
            Assert.Equal("all", BasicVar.P_LoginPermissions);

            // With a wrong password the only alert is the login message and no callback is given,
            // since the form never opens.
            Assert.Equal(new[] { "登陆:用户名或密码错误。" }, Ui.Start(null, "admin", "wrong", "ChangePWD", "x").ToArray());
        }

        [Fact]
        public void Register_StoresTheVisitItsOfficesAndALabNumber()
        {
            string sheet = null;
            // Registers a female examinee born in 1990 with items 1, 2 and 3; the callback
            // captures the guide sheet as text and prints it.
            Ui.Start(f => { sheet = Ui.Report(f.Controls[2].Controls[0]); Ui.Button(f, "打印").PerformClick(); },
                "admin", "123", "InputSufferer", "赵登记", "女", "1990", "1|2|3|");

            DataRow visit = Db.Query(Db.Main, "select * from _sufferer_times where _name=@p0", "赵登记").Rows[0];
            string visitId = visit["_Myid"].ToString();
            Assert.Equal("1|2|3|", visit["_itemCountID"]);
            Assert.Equal("1990", visit["_age"].ToString());
            Assert.Equal("张医生", visit["_DR_dengji"]);
            Assert.Equal(1, Db.Query(Db.Main, "select * from _sufferer_info where _myid=@p0 and _PYJM='???'", visit["_Sufferer_ID"]).Rows.Count);
            // Each office row lists its own items, each followed by a pipe.
            DataTable offices = Db.Query(Db.Main, "select _officename,_itemCount from _result_office where _userid=@p0 order by _officeID", visitId);
            Assert.Equal(new object[] { "内科", "1|" }, offices.Rows[0].ItemArray);
            Assert.Equal(new object[] { "外科", "2|" }, offices.Rows[1].ItemArray);
            string labNumber = Db.Query(Db.Main, "select _LISNUM from LIS_TJ_NUM where _sufferer_ID=@p0", visitId).Rows[0][0].ToString();
            // The lab office stores its lab number instead of an item id, and the same number is
            // allocated in the LIS with the examinee's name.
            Assert.Equal(labNumber + "|", offices.Rows[2]["_itemCount"]);
            Assert.Equal(1, Db.Query(Db.Lis, "select * from TB_SPECIAL_NUMBER where F_SPECIAL_NUMBER=@p0 and f_patient_name=@p1", labNumber, "赵登记").Rows.Count);
            // 女 is stored in the LIS as F.
            Assert.Equal("F", Db.Query(Db.Lis, "select f_gender from tb_special_patient_name where f_special_number=@p0", labNumber).Rows[0][0]);
            Assert.Contains("姓名：赵登记", File.ReadAllText(BasicVar.P_systemPath + "log/" + BasicVar.P_SystemLogFileName));

            // the guide sheet shows the examinee, the groups that need a request note and the lab number, and prints
            Assert.Contains("Text21: 赵登记", sheet);
            // The guide sheet's Text36 field carries the new visit id.
            Assert.Contains("Text36: " + visitId, sheet);
            Assert.Contains("外科\t外科常规\t请持申请单到外科", sheet);
            Assert.Contains(labNumber + "\t血常规", sheet);
            // Only groups that need a request note are listed, so the 内科 group is absent.
            Assert.DoesNotContain("内科常规", sheet);
            Assert.Equal(sheet, File.ReadAllText("Guidelines.txt"));
        }

        [Fact]
        public void Register_AVisitThatIsNotSavedGetsNoOfficesOrLabNumbers()
        {
            DB.ISHaveSystemUser("admin", "123");
            DB_Action.OfficeList = null;
            // Times_num supplies the next visit id, which is then checked for rows in every table.
            string timesID = DB.Times_num();
            // examinee 1 is there already, so a first visit under that id fails on the key
            List<string> alerts = Ui.Run(() => new Lorveto._6.Register.InputSufferer("1", "1", "钱重号", "", "1990", "", "", "", "", "", "1|3|", "",
                "0", "0", "0", "0", "张医生", "", "男", "", timesID, "", "QCH").SaveVisit());

            // The failed save raises exactly one data-error alert.
            Assert.StartsWith("数据发生错误:", Assert.Single(alerts));
            Assert.Equal(0, Db.Query(Db.Main, "select * from _sufferer_times where _Myid=@p0", timesID).Rows.Count);
            Assert.Equal(0, Db.Query(Db.Main, "select * from _result_office where _userid=@p0", timesID).Rows.Count);
            Assert.Equal(0, Db.Query(Db.Main, "select * from LIS_TJ_NUM where _sufferer_ID=@p0", timesID).Rows.Count);
            // Nothing was written for the failed visit, in the main database or in the LIS.
            Assert.Equal(0, Db.Query(Db.Lis, "select * from TB_SPECIAL_NUMBER where f_patient_name=@p0", "钱重号").Rows.Count);
        }

        [Fact]
        public void GuideSheet_CloseLeavesUnprinted()
        {
            File.Delete("Guidelines.txt");
            BasicVar.ThreadISOK = "STOP";
            DialogResult result = DialogResult.OK;
            // The dialog's own result is captured while the callback presses 不打印.
            Ui.Run(() => result = new Lorveto._6.Register.PrintGuidelines("1", "李四", "男", "46", "1", "", "").ShowDialog(),
                f => Ui.Button(f, "不打印").PerformClick());
            // Not printing closes the dialog with Cancel and writes no guide-sheet file.
            Assert.Equal(DialogResult.Cancel, result);
            Assert.False(File.Exists("Guidelines.txt"));
        }

        [Fact]
        public void ChangePassword_ChangesTheLoggedInUsersPassword()
        {
            Assert.Equal(new[] { "提示:密码修改成功" }, Ui.Start(null, "admin", "123", "ChangePWD", "abc").ToArray());
            Assert.True(DB.ISHaveSystemUser("admin", "abc"));
            Assert.False(DB.ISHaveSystemUser("admin", "123"));
            // Sets the admin password back to 123; Ui.Run catches the success alert so it does not
            // block.
            Ui.Run(() => DB_Action.ChangePWD("1", "123"));
        }
    }
}
