/*
 * Checks the login name and password given as the first two arguments, then opens the one screen
 * named by the third argument and exits. The later arguments feed that screen: a new visitor's
 * details, an examination number or a new password. Each screen is shown with ShowDialog rather
 * than Application.Run, so the process ends when that dialog closes.
 */
using System;
using System.Windows.Forms;
using Lorveto._6.BasicClass;

namespace Lorveto._6
{
    static class Program
    {
        /// <summary>
        /// Lorveto.6.exe 登陆名 密码 界面 [参数]：
        /// InputSufferer 姓名 性别 出生年份 项目组合(3|5|)，InputResult 体检号，PrintReport 体检号，ChangePWD 新密码
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Only the first three arguments are counted here, so InputSufferer still needs seven
            // arguments and the other screens need four.
            if (args.Length < 3 || !DB.ISHaveSystemUser(args[0], args[1]))
            {
                PubForm.ShowAlertWindows("登陆", "用户名或密码错误。");
                return;
            }
            BasicVar.ThreadISOK = "STOP";
            DB_Action.OfficeList = null;
            switch (args[2])
            {
                case "InputSufferer":
                    // The visitor ID and times number are taken once and reused, so the saved
                    // visit and the printed guidelines carry the same pair.
                    string suffererID = DB.SuffererNewID();
                    string timesID = DB.Times_num();
                    new Register.InputSufferer("1", suffererID, args[3], "", args[5], "", "", "", "", "", args[6], "", "0", "0", "0", "0", BasicVar.P_LoginUsername, "",
                        args[4], "", timesID, "", DB_Action.Get_PYM_Longcher(args[3])).SaveVisit();
                    // The age passed on is the current calendar year minus the birth year in
                    // args[5], so the birthday is ignored; a birth year that is not a number
                    // throws FormatException.
                    new Register.PrintGuidelines(suffererID, args[3], args[4], (DateTime.Now.Year - Convert.ToInt32(args[5])).ToString(), timesID, "", "").ShowDialog();
                    break;
                case "InputResult":
                    new EndScan.InputResult(args[3]).ShowDialog();
                    break;
                case "PrintReport":
                    new Audit.PrintReport(args[3]).ShowDialog();
                    break;
                case "ChangePWD":
                    DB_Action.ChangePWD(BasicVar.P_LoginUserID, args[3]);
                    break;
            }
        }
    }
}
