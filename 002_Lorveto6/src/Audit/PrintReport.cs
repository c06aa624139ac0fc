/*
 * Shows and prints a health-check report for one visit, identified by the ID string passed to the
 * constructor. On load, the form reads the visit's basic details and conclusion text from
 * _sufferer_times. It writes them, with settings from BasicVar, into named text objects of the
 * Crystal report PrintReport1, then binds a DataSet of office summaries, item results and numbered
 * conclusion lines. Either print button prints the report and calls Upprint to mark the visit
 * printed. Only the second button also releases the viewer and report and closes the form. Each
 * query embeds the ID only after SqlNumber has reduced it to digits or NULL.
 */
using System;
using System.Windows.Forms;
using System.Data ;
using CrystalDecisions.CrystalReports.Engine;
using Lorveto._6.BasicClass;

namespace Lorveto._6.Audit
{
    public partial class PrintReport : Form
    {
        /// <summary>
        /// Kept as the caller gave it: the queries and Upprint pass it through SqlNumber, while the
        /// ID and barcode text objects show it unchanged.
        /// </summary>
        public string  _timesID ;
        /// <summary>
        /// InitializeComponent must run first, so that PrintReport1 and the viewer exist before the
        /// Load handler fills them.
        /// </summary>
        public PrintReport(string timesID)
        {
            InitializeComponent();
            _timesID = timesID;
        }

        /// <summary>
        /// Runs when the form is first shown and sets every text object and the data source, so the
        /// report is complete before either print button can be used.
        /// </summary>
        private void PrintReport_Load(object sender, EventArgs e)
        {
            string _name_basic = "", _age_basic = "", _sex_basic = ""; 
            string _unitname_basic = "";
            string _reportnamestring = "";
            string _conststring =BasicVar.P_userUnitName  + "体检报告单" ;


            //报告单底部打印信息
            string BottomInfor = BasicVar.P_userUnitName + " " +
                BasicVar.P_UserUnitOffice + " 电话" + BasicVar.P_UserUnitTel +
                " 网站:" + BasicVar.P_UserUnitWebUrl + "  " + BasicVar.P_DevCompany + " 体检系统" + BasicVar.P_Sysversion;
            string _jielun;

            _jielun = "";
            //获取基本信息
            DataTable tmpdt_basicInformation = DB.GetDatatable ("select _name,_age,_sex,_unitname,_jielun from _sufferer_times where _myid="+SqlNumber(_timesID));
            // An ID that matches no row leaves name, age, sex, unit and conclusion empty, and the
            // report still renders with blank fields. This includes an ID that SqlNumber turned
            // into NULL, which equals nothing in SQL.
            if (tmpdt_basicInformation.Rows.Count > 0)
            {
                _name_basic = tmpdt_basicInformation.Rows[0]["_name"].ToString();
                _age_basic = tmpdt_basicInformation.Rows[0]["_age"].ToString();
                _sex_basic = tmpdt_basicInformation.Rows[0]["_sex"].ToString();
                // The select list returns _unitname; looking a DataRow column up by name falls
                // back to a case-insensitive match, so "_Unitname" still finds it.
                _unitname_basic = tmpdt_basicInformation.Rows[0]["_Unitname"].ToString();
                _jielun = tmpdt_basicInformation.Rows[0]["_jielun"].ToString();
                //出生年份换算为年龄
                try
                {
                    // The stored value is read as a birth year: a stored 1980 becomes the current
                    // year minus 1980. Text that is not a number, or is outside the Int16 range,
                    // throws, and the empty catch keeps the stored text as the shown age.
                    int _ageint = System.Convert.ToInt16(_age_basic);
                    _ageint = System.DateTime.Now.Year - _ageint;
                    _age_basic = _ageint.ToString();
                }
                catch
                {
                }
                
            }
            // With every field empty, this still yields the four labels with nothing after them.
            _reportnamestring ="姓名:"+ _name_basic + " 年龄:" + _age_basic + " 性别:" + _sex_basic + " 单位:" + _unitname_basic;
            //############# 生成打印数据源 ##############################################
            //###########################################################################

            TextObject RptNameControl_name;
            // Each object is found by its name in the report definition; the cast throws
            // InvalidCastException if the named object is not a text object.
            RptNameControl_name = (TextObject)PrintReport1.ReportDefinition.ReportObjects[("Text45")];
            RptNameControl_name.Text = _name_basic;
            TextObject RptNameControl_sex;
            RptNameControl_sex = (TextObject)PrintReport1.ReportDefinition.ReportObjects[("Text43")];
            RptNameControl_sex.Text = _sex_basic;
            TextObject RptNameControl_age;
            RptNameControl_age = (TextObject)PrintReport1.ReportDefinition.ReportObjects[("Text44")];
            RptNameControl_age.Text = _age_basic;
            TextObject RptNameControl_unit;
            RptNameControl_unit = (TextObject)PrintReport1.ReportDefinition.ReportObjects[("Text42")];
            RptNameControl_unit.Text = _unitname_basic;
            TextObject RptNameControl_id;
            RptNameControl_id = (TextObject)PrintReport1.ReportDefinition.ReportObjects[("Text34")];
            RptNameControl_id.Text = _timesID ;
            //打印医生
            TextObject RptNameControl_dr;
            RptNameControl_dr = (TextObject)PrintReport1.ReportDefinition.ReportObjects[("Text6")];
            RptNameControl_dr.Text = BasicVar.P_LoginUsername ;

            //条码
            TextObject RptNameControl_tiaoma;
            RptNameControl_tiaoma = (TextObject)PrintReport1.ReportDefinition.ReportObjects[("Text2")];
            // Asterisks are the start and stop characters of Code 39 barcodes, so the text object
            // receives a complete barcode value for the visit ID.
            RptNameControl_tiaoma.Text = "*" + _timesID + "*";
            TextObject RptCompanyControl = (TextObject)PrintReport1.ReportDefinition.ReportObjects[("Text32")];
            RptCompanyControl.Text = _reportnamestring;
            TextObject RptReportNameControl = (TextObject)PrintReport1.ReportDefinition.ReportObjects[("Text26")];
            RptReportNameControl.Text = _conststring ;
            TextObject RptBottomInforControl = (TextObject)PrintReport1.ReportDefinition.ReportObjects[("Text31")];
            RptBottomInforControl.Text = BottomInfor;

            //ruban的text
            TextObject rubantext = (TextObject)PrintReport1.ReportDefinition.ReportObjects[("Text17")];
            // Gets the same text as _conststring, which is also written into Text26.
            rubantext.Text = BasicVar.P_userUnitName + "体检报告单";
           
            //##################################################################
            //#####################生成结论Datatable #################################
            // 分离结论中的每一条分结论
            string[] Str_Arr = _jielun.Split('\n');
            System.Data.DataTable _jielunTable = new DataTable();

            // When SetDataSource is called, each table is matched to the report's data by table
            // name, so the three names DataTable1 to DataTable3 tie each table to its section.
            _jielunTable.TableName = "DataTable3"; //数据表名称设置
            _jielunTable.Columns.Add("内容", typeof(string));

            int jiaranshu = 0;
            // Example: "A\n\n B\r\n" gives the rows "(1)、A" and "(2)、B". Trim drops the spaces and
            // the '\r', blank lines are skipped without using up a number, and an empty conclusion
            // yields an empty table.
            for (int jj = 0; jj <= Str_Arr.Length - 1; jj++)
            {
                if (Str_Arr[jj].Trim() != "")
                {
                    jiaranshu++;
                    System.Data.DataRow jieluntable_dr;
                    jieluntable_dr = _jielunTable.NewRow();
                    jieluntable_dr["内容"] = "(" + jiaranshu + ")、"+Str_Arr[jj].Trim();
                    _jielunTable.Rows.Add(jieluntable_dr);
                }//end 有结论
            }// end for


            //##################################################################
            //#####################生成总检内容Datatable ###########################
            //********    遍历科室结果        ********************          
            // Copy gives each table a fresh owner, so it can be added to the new DataSet. A table
            // that already belongs to another DataSet cannot be added.
            DataTable tmpDataTable_ItemOffice = Get_ResultOffice().Copy();
            tmpDataTable_ItemOffice.TableName = "DataTable1"; //数据表名称设置            


            //***********  遍历结果明细 ************************
            DataTable tmpDataTable_ItemItems = Get_ResultItem().Copy();
            tmpDataTable_ItemItems.TableName = "DataTable2"; //数据表名称设置            

            //***********  合并datatable 到 dataset ************
            System.Data.DataSet tmpds = new DataSet();
            tmpds.Tables.Add(tmpDataTable_ItemOffice);
            tmpds.Tables.Add(tmpDataTable_ItemItems);
            tmpds.Tables.Add(_jielunTable);
            // All three tables are bound in one call, after the text objects above have been
            // filled.
            PrintReport1.SetDataSource(tmpds);
            // Points the viewer again at the same report instance, which now carries its data
            // source.
            crystalReportViewer1.ReportSource = PrintReport1;
            tmpDataTable_ItemItems.Dispose();
            tmpDataTable_ItemOffice.Dispose();
            tmpDataTable_ItemItems.Dispose();
            
        }

        //######   获得科室项目小结科室项目小结 ##############
        DataTable Get_ResultOffice()
        {
            // A non-numeric ID becomes "_userid=NULL", which matches no rows, so the result is an
            // empty table rather than a query error.
            return DB.GetDatatable("select _officename as 科室名称,_date as 检查时间,_doctor as 检查医生,_verdict as 小结 from _result_office where _userid=" + SqlNumber(_timesID));

        }
        /// #####   获得项目结果        ###########
        DataTable Get_ResultItem()
        {
            // rtrim strips trailing blanks from the item name and unit. The office name is
            // returned under the same heading 科室名称 that the office query uses.
            return DB.GetDatatable("select rtrim(_itemname) as 项目名称,_result as 结果,rtrim(_value_unit) as 项目单位,_abnormity as 异常标志,_reference as 参考值,_sample as 标本类型,_officename as 科室名称 from _result_item where _userid=" + SqlNumber(_timesID));
        }

        private void button1_Click(object sender, EventArgs e)
        {
            
            // The form stays open, so the viewer and report are kept for another print; the print
            // and close button releases them. The visit is marked printed and finished even though
            // the viewer's print call starts only a print dialog or job, without any printed
            // result being returned.
            crystalReportViewer1.PrintReport();
            Upprint(_timesID);
        }

        /// <summary>
        /// Releases the viewer and report right after starting the print, then marks the visit and
        /// closes. The first button keeps both so the report can be printed again.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            crystalReportViewer1.PrintReport();
            crystalReportViewer1.Dispose();
            PrintReport1.Dispose();
            Upprint(_timesID);
            
            this.Close();
        }

        /// <summary>
        /// Stamps the visit row with the print time, the finished flag 1 and the logged-in user's
        /// name as the printing doctor.
        /// </summary>
        private void Upprint(string _timesid)
        {
            //更新结果单打印时间
            string _drname = (BasicVar.P_LoginUsername ?? "").Replace("'", "''");
            // Single quotes in the name are doubled so it stays one SQL string literal, and a null
            // name becomes ''. The time is DateTime.Now turned into text in the current culture's
            // format.
            DB.Run_sqlCommand("update _sufferer_times set _time_print='" + System.DateTime.Now + "',_ISover=1,_DR_print='"+_drname +"' where _Myid=" + SqlNumber(_timesid));
        }

        //数字编号转为SQL安全文本
        private static string SqlNumber(string value)
        {
            // Examples: " 0042 " gives "42"; "12a", null, or a number beyond long's range gives
            // "NULL". The result is always a plain integer or the word NULL, ready to be joined
            // into SQL.
            long number;
            if (value != null && long.TryParse(value.Trim(), out number))
            {
                return number.ToString();
            }
            return "NULL";
        }
    }
}
