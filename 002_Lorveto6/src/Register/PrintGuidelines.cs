/*
 * Shows a guide-sheet report for one examinee and lets the operator print it or close without
 * printing. The constructor stores the examinee's details in static fields shared by every
 * instance. The Load handler then writes them into named text objects of the Guidelines report,
 * builds a DataSet of flagged item groups and LIS numbers, and binds it to the report. Each button
 * disposes the viewer and report before the form closes.
 */
using Lorveto._6.BasicClass;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;


namespace Lorveto._6.Register
{
    public class PrintGuidelines : Form
    {
        private Panel panel1;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private Guidelines Guidelines1;
        private Button button1;
        private Button button2;
        /// <summary>
        /// These fields are static, so constructing a second instance overwrites the values any
        /// earlier instance will read in Load.
        /// </summary>
        private static string suffererID;
        private static string Sufferername;
        private static string Sex;
        private static string age;
        private static string TJnum;
        private static string Unit;
        private static string TJNUM;
        private static string Tel;

        /// <summary>
        /// Parses the id with decimal.Parse before it is spliced into SQL. Non-numeric input throws
        /// out of the Load handler, which abandons the rest of the loading.
        /// </summary>
        private static string SqlNumber(string value)
        {
            return decimal.Parse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ControlBox is off, so the form closes only through the two buttons. The ampersands make
        /// Alt+P and Alt+N their shortcuts.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            Guidelines1 = new Guidelines();
            button1 = new Button();
            button2 = new Button();
            panel1.SuspendLayout();
            this.SuspendLayout();
            panel1.Controls.Add(crystalReportViewer1);
            panel1.Location = new Point(2, 2);
            panel1.Name = "panel1";
            panel1.Size = new Size(852, 549);
            panel1.TabIndex = 0;
            crystalReportViewer1.ActiveViewIndex = 0;
            crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            crystalReportViewer1.DisplayGroupTree = false;
            crystalReportViewer1.Dock = DockStyle.Fill;
            crystalReportViewer1.Location = new Point(0, 0);
            crystalReportViewer1.Name = "crystalReportViewer1";
            crystalReportViewer1.ReportSource = Guidelines1;
            crystalReportViewer1.ShowGroupTreeButton = false;
            crystalReportViewer1.Size = new Size(852, 549);
            crystalReportViewer1.TabIndex = 0;
            button1.Location = new Point(860, 69);
            button1.Name = "button1";
            button1.Size = new Size(75, 61);
            button1.TabIndex = 1;
            button1.Text = "打印指引单并关闭&P";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);
            button2.Location = new Point(860, 158);
            button2.Name = "button2";
            button2.Size = new Size(75, 61);
            button2.TabIndex = 2;
            button2.Text = "不打印直接关闭&N";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(button2_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(943, 570);
            this.ControlBox = false;
            this.Controls.Add(button2);
            this.Controls.Add(button1);
            this.Controls.Add(panel1);
            this.Name = "PrintGuidelines";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "指引单打印";
            this.Load += new System.EventHandler(PrintGuidelines_Load);
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;

        /// <summary>
        /// TJnum and TJNUM both receive the exam number. TJnum keeps it as given for the item-count
        /// query. Load strips leading zeros from TJNUM for the LIS query.
        /// </summary>
        public PrintGuidelines(string _SuffererID, string _SuffererName, string _Sex, string _Age, string _TJ_num, string _Unit, string _tel)
        {
            suffererID = _SuffererID;
            Sufferername = _SuffererName;
            Sex = _Sex;
            age = _Age;
            TJnum = _TJ_num;
            Unit = _Unit;
            TJNUM = _TJ_num;
            Tel = _tel;
            InitializeComponent();
        }

        private void PrintGuidelines_Load(object sender, System.EventArgs e)
        {
            TextObject txtObj;
            txtObj = (TextObject)Guidelines1.ReportDefinition.ReportObjects["Text21"];
            txtObj.Text = Sufferername;
            txtObj = (TextObject)Guidelines1.ReportDefinition.ReportObjects["Text23"];
            txtObj.Text = Sex;
            txtObj = (TextObject)Guidelines1.ReportDefinition.ReportObjects["Text25"];
            txtObj.Text = age;
            txtObj = (TextObject)Guidelines1.ReportDefinition.ReportObjects["Text27"];
            txtObj.Text = Unit;
            txtObj = (TextObject)Guidelines1.ReportDefinition.ReportObjects["Text28"];
            txtObj.Text = Tel;
            txtObj = (TextObject)Guidelines1.ReportDefinition.ReportObjects["Text1"];
            // Text1 and Text36 receive TJNUM before its leading zeros are stripped further down.
            txtObj.Text = "*" + TJNUM + "*";
            txtObj = (TextObject)Guidelines1.ReportDefinition.ReportObjects["Text16"];
            DataRow dr;
            DataTable dt, dt2;
            int i;

            txtObj.Text = BasicVar.P_userUnitName + "体检报告指引单";
            txtObj = (TextObject)Guidelines1.ReportDefinition.ReportObjects["Text2"];
            txtObj.Text = Sufferername;
            txtObj = (TextObject)Guidelines1.ReportDefinition.ReportObjects["Text3"];
            txtObj.Text = Unit;
            txtObj = (TextObject)Guidelines1.ReportDefinition.ReportObjects["Text36"];
            txtObj.Text = TJNUM;
            txtObj = (TextObject)Guidelines1.ReportDefinition.ReportObjects["Text4"];
            txtObj.Text = "程序：" + BasicVar.P_DevCompany + " 健康体检系统 版本：" + BasicVar.P_Sysversion + "    " + BasicVar.P_userUnitName + " " + BasicVar.P_UserUnitOffice + " 咨询电话:" + BasicVar.P_UserUnitTel;
            button1.Focus();
            string _ItemCount = DB.Get_Sql_Return_one_char("Select _itemcountID from _sufferer_times where _myid=" + SqlNumber(TJnum));
            // A null result leaves only the text fields set, and no data tables are bound.
            if (_ItemCount != null)
            {
                string[] arydata = _ItemCount.Split('|');
                dt = new DataTable();
                dt.Columns.Add("组合类型", Type.GetType("System.String"));
                dt.Columns.Add("组合名称", Type.GetType("System.String"));
                dt.Columns.Add("提示信息", Type.GetType("System.String"));
                // The stored value ends with '|', so the last split element is empty and skipped.
                // For example, "12|15|" gives 12, 15 and "", and only 12 and 15 are queried.
                // Groups without _ISneed_requestNote=1 return no row and are left out.
                for (i = 0; i <= arydata.Length - 2; i++)
                {
                    dr = dt.NewRow();
                    dt2 = DB.GetDatatable("select _officename,_groupname,_message from _item_group where _ISneed_requestNote=1 and _groupID=" + SqlNumber(arydata[i]));
                    if (dt2.Rows.Count > 0)
                    {
                        dr["组合类型"] = dt2.Rows[0]["_officename"].ToString();
                        dr["组合名称"] = dt2.Rows[0]["_groupname"].ToString();
                        dr["提示信息"] = dt2.Rows[0]["_message"].ToString();
                        dt.Rows.Add(dr);
                    }
                }
                // Binding the DataSet matches its tables to the report by these names.
                dt.TableName = "DataTable1";
                string temp = "0";
                // Finds the first character that is not '0' and keeps the string from there, so
                // "000123" becomes "123". An all-zero or empty number leaves temp at "0", so TJNUM
                // is unchanged.
                for (i = 0; i <= TJNUM.Length - 1; i++)
                {
                    if (TJNUM.Substring(i, 1) != "0")
                    {
                        temp = i.ToString();
                        break;
                    }
                }
                TJNUM = TJNUM.Substring(Convert.ToInt32(temp));
                // Spins without sleeping until BasicVar.ThreadISOK reads "STOP"; the UI thread is
                // blocked until then.
                while (BasicVar.ThreadISOK != "STOP")
                {
                }
                dt2 = DB.GetDatatable("Select _lisnum as LIS号,_XMname as 项目名称,_age as 年龄,_sex as 性别,_unit as 单位,_name as 姓名,_print_order as 排序,_sufferer_ID as 体检号 from LIS_TJ_NUM where _sufferer_ID=" + SqlNumber(TJNUM));
                dt2.TableName = "DataTable2";
                // The copy, not dt2 itself, goes into the DataSet under the same table name.
                DataTable dt3 = dt2.Copy();
                dt3.TableName = "DataTable2";
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ds.Tables.Add(dt3);
                Guidelines1.SetDataSource(ds);
                crystalReportViewer1.ReportSource = Guidelines1;
                ds.Dispose();
                dt3.Dispose();
                dt.Dispose();
                dt2.Dispose();
            }
            button1.Focus();
        }

        /// <summary>
        /// Setting DialogResult to OK closes a modal form and tells the caller that printing was
        /// requested.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer1.PrintReport();
            crystalReportViewer1.Dispose();
            Guidelines1.Dispose();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closing without setting DialogResult leaves a modal caller with a result other than OK.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer1.Dispose();
            Guidelines1.Dispose();
            this.Close();
        }
    }
}
