/*
 * Shows one examination visit, lets the doctor enter or revise each department's item results, and
 * builds a summary with suggested diseases. On load, the visit header is filled from the database
 * and the departments this user may handle are listed; the first one's items are shown in the
 * grid. Double-clicking a department sets the hidden ResultOffice_ID label, which the save and
 * edit buttons later use. Double-clicking the summary box runs every stored rule for each grid
 * item and rebuilds the summary and the disease list. Saving writes the department row and its
 * item rows in one SQL transaction, then may mark the whole visit complete.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Lorveto._6.EndScan
{
    public partial class InputResult : Form
    {
        /// <summary>
        /// Visit identifier given to the constructor; every visit and department query on this form
        /// is keyed by it.
        /// </summary>
        string SuffererTimesID;//体检人次ID
        /// <summary>
        /// The ID is stored before InitializeComponent so it is already set when the Load event
        /// fires.
        /// </summary>
        public InputResult(string _Sufferer_times_ID)
        {
            SuffererTimesID = _Sufferer_times_ID;
            InitializeComponent();
        }
        /// <summary>
        /// Header first, then the department list, which also binds the first department's items
        /// and templates.
        /// </summary>
        private void InputResult_Load(object sender, EventArgs e)
        {
            ReadSuffererMessage();
            BindOfficeLIST();
        }

        /// <summary>
        /// 读取体检人员信息。
        /// </summary>
        private void ReadSuffererMessage()
        {
            // Only the first returned row is used; when there is none, the header labels keep
            // their designer text.
            DataTable MyData = BasicClass.DB_Action.JC_ISHaveSufferer_times(SuffererTimesID);
            if (MyData.Rows.Count > 0)
            {
                label_Name.Text = MyData.Rows[0]["_name"].ToString();
                label_Sex.Text = MyData.Rows[0]["_sex"].ToString();
                // Sex and marital status are coloured by comparing the stored text with fixed
                // values: a match shows green and anything else red.
                if (label_Sex.Text.Trim() == "男")
                {
                    label_Sex.ForeColor = Color.Green;
                }
                else
                {
                    label_Sex.ForeColor = Color.Red;
                }
                label_TJNUM.Text = SuffererTimesID;

                Label_Marriage.Text = MyData.Rows[0]["_ISmarriage"].ToString();
                if (Label_Marriage.Text == "已婚")
                {
                    Label_Marriage.ForeColor = Color.Green;
                }
                else
                {
                    Label_Marriage.ForeColor = Color.Red;
                }
                // Subtracts the stored value from the current year; a blank, non-numeric or
                // out-of-range Int16 value is caught and the label then shows 0.
                int age = 0;
                try
                {
                    age = DateTime.Now.Year - Convert.ToInt16(MyData.Rows[0]["_age"].ToString().Trim());
                }
                catch
                { 

                }
                label_AGE.Text = age.ToString();
                label_Unit.Text = MyData.Rows[0]["_unitname"].ToString();
            }
            // The table has already been read into labels, so it can be released here.
            MyData.Dispose();
        }

        /// <summary>
        /// 绑定科室列表
        /// </summary>
        DataTable OfficeDT;
        /// <summary>
        /// Loads every department row for this visit into OfficeDT, which BindGrid later searches
        /// by id for the item list and department name.
        /// </summary>
        private void BindOfficeLIST()
        {
            //绑定科室列表
            OfficeDT = BasicClass.DB.GetDatatable("select id,_officename,_itemcount,_ok from _result_office where _userID=" + SqlNumber(SuffererTimesID));
            // Clearing first lets the save handler call this again to refresh the icons without
            // duplicating entries.
            listView2.Clear();
           
            for (int i = 0; i <= OfficeDT.Rows.Count - 1; i++)
            {
                // A department is listed only when P_LoginUserOffice.Contains returns true for its
                // trimmed name; the rest stay in OfficeDT but get no icon.
                if (BasicClass.BasicVar.P_LoginUserOffice.Contains(OfficeDT.Rows[i][1].ToString().Trim()))
                {
                    ListViewItem item = new ListViewItem();
                    // The Tag holds the department row id, which BindGrid and the double-click
                    // handler use as the key.
                    item.Tag = OfficeDT.Rows[i][0].ToString().Trim();
                    item.Text = OfficeDT.Rows[i][1].ToString().Trim();
                    item.ImageIndex = 0;//imageindex不是指图片的大小而是你imagelist里面图片的队列
                     // An _ok flag of true switches the icon to image 2; listView2_DoubleClick
                     // reads the image index to choose between new entry and editing.
                     if (OfficeDT.Rows[i][3].ToString().Trim().ToLower()== "true")
                    {
                        item.ImageIndex = 2;
                    }

                    listView2.Items.Add(item);
                    listView2.Columns.Add("1", listView1.Width, HorizontalAlignment.Left);
                }
            }

            // On load, the first listed department is bound for new entry, whatever its _ok flag,
            // and ResultOffice_ID is left unset until a department is double-clicked.
            if (listView2.Items.Count > 0)
            {
                //加入检查项列表
                BindGrid(listView2.Items[0].Tag.ToString());
                BindMoban(listView2.Items[0].Text.Trim());
                OfficeName.Text = listView2.Items[0].Text.Trim();
            }
        }
        /// <summary>
        /// 双击选择科室
        /// </summary>
        private void listView2_DoubleClick(object sender, EventArgs e)
        {
            // Only the first selected item is handled; the early return stops the scan once it is
            // found.
            for (int i = 0; i <= listView2.Items.Count - 1; i++)
            {
                if (listView2.Items[i].Selected == true)
                {
                    ResultOffice_ID.Text = listView2.Items[i].Tag.ToString();
                    OfficeName.Text = listView2.Items[i].Text;
                    BindMoban(listView2.Items[i].Text);

                    // Image 0 means results are not yet saved, so the save button is shown and
                    // items are rebuilt from item groups; any other image loads the saved rows for
                    // editing.
                    if (listView2.Items[i].ImageIndex == 0)
                    {
                        button1.Visible = true;
                        button2.Visible = false;
                        BindGrid(listView2.Items[i].Tag.ToString());
                    }
                    else
                    {
                        button1.Visible = false;
                        button2.Visible = true;
                        BindGrid_EDIT(listView2.Items[i].Tag.ToString());
                    }
                    return;
                }
            }
        }
        /// <summary>
        ///  绑定本科室下的模板
        /// </summary>
        /// <param name="Officename"></param>
        private void BindMoban(string Officename)
        {
            // Templates are matched by department name, not by id, so all departments with the
            // same name share them.
            DataTable MyData = BasicClass.DB.GetDatatable("select id,MobanCOunt from _moban where Mobanoffice='" + SqlText(Officename) + "'");
            listBox2.DisplayMember="MobanCOunt";//设置键值
            listBox2.ValueMember="id";
            listBox2.DataSource = MyData;
        }
        /// <summary>
        /// 从数据库绑定检查列表，已经完成科室的录入
        /// </summary>
        /// <param name="ID"></param>
        private void BindGrid_EDIT(string ID)
        {
            textBox1.Text = "";
            listView1.Items.Clear();
            // The saved rows' own id is aliased to _itemid, so in edit mode the hidden 项目ID column
            // holds the _result_item row id that button2 updates by.
            DataTable MyData = BasicClass.DB.GetDatatable("select rtrim(_itemname) as _itemname,rtrim(_result) as _ok_result,rtrim(_value_unit) as _value_unit,_abnormity as _yichang,_reference as _cankao,_sample as _result_type,id as _itemid from _result_item where _officeid=" + SqlNumber(ID));
            dataGridView1.DataSource = MyData;
        }
        /// <summary>
        /// 绑定指定科室的检查项目
        /// </summary>
        /// <param name="ID"></param>
        private void BindGrid(string ID)
        {
            // The summary and disease list are cleared because they belong to the department that
            // was shown before.
            textBox1.Text = "";
            listView1.Items.Clear();
            DataTable MyData = new DataTable();
            MyData.Columns.Add("_itemname", typeof(String));
            MyData.Columns.Add("_OK_result", typeof(String));
            MyData.Columns.Add("_value_unit", typeof(String));
            MyData.Columns.Add("_yichang", typeof(String));
            MyData.Columns.Add("_cankao", typeof(String));
            MyData.Columns.Add("_result_type", typeof(String));
            MyData.Columns.Add("_Result_office_ID", typeof(String));
            MyData.Columns.Add("_itemID", typeof(String));

            // ID comes from a list item's Tag; when OfficeDT has no matching row, the grid is
            // bound to this table with no rows.
            DataRow[] row = OfficeDT.Select("id=" + ID);
            if (row.Length > 0)
            {
                string _itemCount = row[0]["_itemcount"].ToString();
                // The department whose name equals P_LISofficename takes its results from the lab
                // system; every other department uses item groups.
                if (row[0]["_officename"].ToString().Trim() == BasicClass.BasicVar.P_LISofficename)
                {//该科室为LIS检验科室
                    bool LISJudge = true;
                    // _itemcount is a pipe-terminated list, so the loop stops at Length-2 to skip
                    // the empty last entry: "12|15|" splits to three parts and only "12" and "15"
                    // are read.
                    string[] itemArr = _itemCount.Split('|');
                    for (int j = 0; j <= itemArr.Length - 2; j++)
                    {
                        // Each list entry is sent to the lab lookup, and each returned row becomes
                        // one grid row with the lab's values.
                        DataTable LisDA = LISLib.LISDB.UserLISNumGetTJresult(itemArr[j].Trim());
                        if (LisDA != null && LisDA.Rows.Count > 0)
                        {
                            for (int i = 0; i <= LisDA.Rows.Count - 1; i++)
                            {
                                DataRow NEWDR = MyData.NewRow();
                                NEWDR["_itemname"] = LisDA.Rows[i]["项目名称"].ToString();//_itemname
                                NEWDR["_itemID"] = LisDA.Rows[i]["项目编号"].ToString();//_itemid
                                NEWDR["_result_type"] = LisDA.Rows[i]["送检标本"].ToString().Trim();//_result_type
                                NEWDR["_value_unit"] = LisDA.Rows[i]["单位"].ToString();//_value_unit
                                NEWDR["_OK_result"] = LisDA.Rows[i]["测试结果"].ToString();//_OK_result
                                NEWDR["_Result_office_ID"] = ID;

                                NEWDR["_yichang"] = LisDA.Rows[i]["异常标志"].ToString();
                                NEWDR["_cankao"] = LisDA.Rows[i]["正常值范围"].ToString();

                                MyData.Rows.Add(NEWDR);
                            }
                        }
                        else
                        {
                            // A null or empty lab answer for any entry marks the results as
                            // incomplete, but the rows found for other entries are still shown.
                            LISJudge = false;
                        }
                    }
                    // The warning is shown once, after all entries are read, no matter how many
                    // were missing.
                    if (LISJudge == false)
                    {
                        BasicClass.PubForm.ShowAlertWindows_okButton("提示，该体检人员部分化验项目结果不全，请检查后再保存。");
                    }
                }
                else
                {//该科室为非LIS检验科室
                    string[] itemArr = _itemCount.Split('|');
                    for (int j = 0; j <= itemArr.Length - 2; j++)
                    {
                        // Here each list entry is an item group id, expanded into its items with
                        // this department's row id attached.
                        DataTable GroupSql = FormGroupGetItem(itemArr[j].Trim(), row[0]["id"].ToString().Trim());
                        for (int i = 0; i <= GroupSql.Rows.Count - 1; i++)
                        {
                            DataRow NEWDR = MyData.NewRow();
                            NEWDR["_itemname"] = GroupSql.Rows[i]["_itemname"].ToString();
                            NEWDR["_itemID"] = GroupSql.Rows[i]["_itemID"].ToString();
                            NEWDR["_result_type"] = GroupSql.Rows[i]["_result_type"].ToString();
                            NEWDR["_value_unit"] = GroupSql.Rows[i]["_value_unit"].ToString();
                            NEWDR["_OK_result"] = GroupSql.Rows[i]["_OK_result"].ToString();
                            NEWDR["_Result_office_ID"] = GroupSql.Rows[i]["_Result_office_ID"].ToString();

                            // Non-lab items have no abnormal flag or reference range, so both
                            // cells get a dash.
                            NEWDR["_yichang"] = "-";
                            NEWDR["_cankao"] = "-";

                            MyData.Rows.Add(NEWDR);
                        }
                        GroupSql.Dispose();
                    }
                }
            }
            // Replacing the DataSource rebinds the grid columns by their DataPropertyName.
            dataGridView1.DataSource = MyData;
        }

        /// <summary>
        /// 根据项目组ID，搜索项目组中包含的项目。注意：非LIS项目科室 。
        /// </summary>
        /// <param name="GroupID"></param>
        /// <returns></returns>
        private DataTable FormGroupGetItem(string GroupID, string Result_office_ID)
        {
            DataTable NEWTABLE = new DataTable();
            NEWTABLE.Columns.Add("_itemname", typeof(String));
            NEWTABLE.Columns.Add("_itemID", typeof(String));
            NEWTABLE.Columns.Add("_result_type", typeof(String));
            NEWTABLE.Columns.Add("_value_unit", typeof(String));
            NEWTABLE.Columns.Add("_OK_result", typeof(String));
            NEWTABLE.Columns.Add("_Result_office_ID", typeof(String));


            // The group's own _itemCount field is also a pipe-terminated list of item ids.
            DataTable sqlDT = BasicClass.DB.GetDatatable("select _itemCount from _item_group where _groupID=" + SqlNumber(GroupID));

            if (sqlDT.Rows.Count > 0)
            {
                string[] str = sqlDT.Rows[0][0].ToString().Split('|');
                for (int i = 0; i <= str.Length - 2; i++)
                {//从项目组中循环读取内容
                    // Only the first row per item id is used; ids that return no rows are skipped
                    // without notice.
                    DataTable ItemDT = BasicClass.DB_Action.FromItemGetInfo(str[i].Trim());
                    if (ItemDT.Rows.Count > 0)
                    {
                        DataRow NEWDR = NEWTABLE.NewRow();
                        NEWDR["_itemname"] = ItemDT.Rows[0]["_itemName"].ToString().Trim();
                        NEWDR["_ItemID"] = ItemDT.Rows[0]["_item_ID"].ToString().Trim();
                        NEWDR["_result_type"] = ItemDT.Rows[0]["_result_type"].ToString().Trim();
                        NEWDR["_value_unit"] = ItemDT.Rows[0]["_value_unit"].ToString().Trim();
                        NEWDR["_Ok_result"] = ItemDT.Rows[0]["_OK_result"].ToString().Trim();
                        // The caller's department row id is stored on every row and not taken from
                        // the item data.
                        NEWDR["_result_office_ID"] = Result_office_ID;
                        NEWTABLE.Rows.Add(NEWDR);
                    }
                    ItemDT.Dispose();
                }

                sqlDT.Dispose();
            }
            // Returns an empty table with the full column set when the group id is not found.
            return NEWTABLE;

        }

      

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
             
        }
        /// <summary>
        /// 运算规则算法，根据带入的基础参数执行计算。
        /// </summary>
        private void RunRule(string Suanfa, string itemname, string itemResult, string itemUnit, string yichang, string itemCankaozhi,string _itemType,string bingzhong,string Jielun,string JG1,string JG2)
        {
            // Stays false unless the comparison chosen by Suanfa succeeds; an unknown Suanfa value
            // never matches.
            bool resultJudge = false;
            switch (Suanfa)
            {
                // Text equality after trimming both sides, so "阴性 " matches "阴性".
                case "等于":
                    if (itemResult.Trim() == JG1.Trim())
                    {
                        resultJudge = true;
                    }
                    break;
                case "大于":
                    try
                    {
                        double a = Convert.ToDouble(itemResult);
                        double b = Convert.ToDouble(JG1);
                        if (a > b)
                        {
                            resultJudge = true;
                        }
                    }
                    catch { }
                    break;
                case "小于":
                    try
                    {
                        double a = Convert.ToDouble(itemResult);
                        double b = Convert.ToDouble(JG1);
                        if (a < b)
                        {
                            resultJudge = true;
                        }
                    }
                    catch { }
                    break;
                case "区间":
                    try
                    {
                        double a = Convert.ToDouble(itemResult);
                        double b = Convert.ToDouble(JG1);
                        double c = Convert.ToDouble(JG2);
                        // Both bounds are exclusive: with bounds 3 and 7, a result of 5 matches
                        // but 3 or 7 does not.
                        if (a > b & a < c)
                        {
                            resultJudge = true;
                        }
                    }
                    catch { }
                    break;
                case "包含":
                    // Substring test that is case-sensitive and not trimmed.
                    if (itemResult.Contains(JG1))
                    {
                        resultJudge = true;
                    }
                    break;
            }
            #region 公式判定后结果操作
            if (resultJudge == true)
            {
                // Each |name| placeholder in the conclusion template is replaced with this row's
                // value; placeholders left in the text are not known to this code and stay as
                // written.
                Jielun = Jielun.Replace("|结果名称|", itemname);
                Jielun = Jielun.Replace("|结果|", itemResult);
                Jielun = Jielun.Replace("|单位|", itemUnit);
                Jielun = Jielun.Replace("|异常标志|", yichang);
                Jielun = Jielun.Replace("|标本类型|", _itemType);
                Jielun = Jielun.Replace("|参考值|", itemCankaozhi);

                // Each matching rule adds one line, so an item that meets several rules adds
                // several lines in rule order.
                textBox1.Text = textBox1.Text + Jielun + "\r\n";

              
                if (bingzhong != "")
                {
                    // The disease field is also pipe-terminated, read up to Length-2; one disease
                    // entry is added per part, and duplicates from different rules are kept.
                    string[] strarr = bingzhong.Split('|');
                    for (int i = 0; i <= strarr.Length - 2; i++)
                    {
                        ListViewItem DiseaseItem = new ListViewItem();
                        DiseaseItem.Text = strarr[i].Trim();
                        DiseaseItem.Tag = strarr[i].Trim();
                        DiseaseItem.ToolTipText = strarr[i];
                        listView1.Items.Add(DiseaseItem);
                    }
                }
                   

            }
            #endregion
        }
        /// <summary>
        ///  取出指定检查项的运算规则
        /// </summary>
        /// <param name="ItemName"></param>
        private static DataTable GetRuleDatatable(string ItemName)
        {
            // Filters the shared cached rule table by item name, with the name's quotes escaped
            // for the Select expression.
            DataRow[] DRarr = BasicClass.DB_Action.RuleDatatable.Select("_xmname='" + SqlText(ItemName) + "'");
            // Clone copies only the schema, and ImportRow then copies each matching row, so the
            // caller can dispose the result without touching the cache.
            DataTable RULETABLE = BasicClass.DB_Action.RuleDatatable.Clone();
            for (int i = 0; i <= DRarr.Length - 1; i++)
            {
                RULETABLE.ImportRow(DRarr[i]);
            }
            return RULETABLE;
        }
        /// <summary>
        /// 双击结果文字，开始执行小结运算处理。
        /// </summary>
        private void textBox1_DoubleClick(object sender, EventArgs e)
        {
            // Double-click recomputes from scratch, which removes any hand-edited summary text and
            // any diseases added by hand.
            textBox1.Text = "";
            listView1.Items.Clear();
            for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
            {
                // Reads by column name, so the grid must be bound before double-clicking; cell
                // values come from the visible, possibly edited, grid.
                string itemname = dataGridView1.Rows[i].Cells["项目名称"].Value.ToString().Trim();
                string itemResult = dataGridView1.Rows[i].Cells["项目结果"].Value.ToString().Trim();
                string itemUnit = dataGridView1.Rows[i].Cells["单位"].Value.ToString().Trim();
                string yichang = dataGridView1.Rows[i].Cells["异常标志"].Value.ToString().Trim();
                string itemCankaozhi = dataGridView1.Rows[i].Cells["参考值"].Value.ToString().Trim();
                string _itemType = dataGridView1.Rows[i].Cells["标本类型"].Value.ToString().Trim();

                // Every rule for the item runs, not only the first match.
                DataTable RuleSql = GetRuleDatatable(itemname);
                for (int j = 0; j <= RuleSql.Rows.Count - 1; j++)
                {
                    string Suanfa = RuleSql.Rows[j]["_suanfa"].ToString();
                    string JG1 = RuleSql.Rows[j]["_jieguo1"].ToString();
                    string JG2 = RuleSql.Rows[j]["_jieguo2"].ToString();
                    string bingzhong = RuleSql.Rows[j]["_bingzhong"].ToString();
                    string Jielun = RuleSql.Rows[j]["_jielun"].ToString();
                    RunRule(Suanfa, itemname, itemResult, itemUnit, yichang, itemCankaozhi, _itemType, bingzhong, Jielun, JG1, JG2);
                }
                RuleSql.Dispose();
            }
        }

        /// <summary>
        /// 保存科室录入结果数据。
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Diseases are joined pipe-terminated, the same format the rule disease field uses:
            // items A and B become "A|B|".
            string _entity = "";
            for (int i = 0; i <= listView1.Items.Count - 1; i++)
            {
                _entity = _entity + listView1.Items[i].Text + "|";
            }

            // XACT_ABORT ON with one explicit transaction makes SQL Server roll back the whole
            // batch if any statement fails, so the department flag and item rows are saved
            // together or not at all.
            string sqltext="Set XACT_ABORT ON\nBegin Transaction\n";
            // Marks the department done and stores the summary, the time as
            // DateTime.Now.ToString() in the current culture, the logged-in doctor and the disease
            // list, keyed by the hidden ResultOffice_ID label.
            sqltext = sqltext + "Update _result_office set _ok=1,_verdict='" + SqlText(textBox1.Text) + "',_date='" + DateTime.Now.ToString() + "',_doctor='" + SqlText(BasicClass.BasicVar.P_LoginUsername) + "',_entity='" + SqlText(_entity) + "' where id=" + SqlNumber(ResultOffice_ID.Text) + "\r\n";

            // One insert per grid row, all appended into the same batch text.
            for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
            {
                string _itemName = SqlText(dataGridView1.Rows[i].Cells["项目名称"].Value.ToString());
                // In new-entry mode the hidden 项目ID column holds the item or lab item number, and
                // it is written to _itemId as a number when it is all digits.
                string _itemId = SqlNumber(dataGridView1.Rows[i].Cells["项目ID"].Value.ToString());
                string _username = SqlText(label_Name.Text.Trim());
                string _userid = SqlNumber(label_TJNUM.Text);
                string _value_unit = SqlText(dataGridView1.Rows[i].Cells["单位"].Value.ToString());
                string _result = SqlText(dataGridView1.Rows[i].Cells["项目结果"].Value.ToString());
                string _abnormity = SqlText(dataGridView1.Rows[i].Cells["异常标志"].Value.ToString());
                string _reference = SqlText(dataGridView1.Rows[i].Cells["参考值"].Value.ToString());
                string _sample = SqlText(dataGridView1.Rows[i].Cells["标本类型"].Value.ToString());
                string _officename = SqlText(OfficeName.Text);
                string _officeid = SqlNumber(ResultOffice_ID.Text);
                sqltext = sqltext + "insert into _result_item (_itemname,_itemId,_username,_userid,_value_unit,_result,_abnormity,_reference,_sample,_officename,_officeid) values ('" + _itemName + "'," + _itemId + ",'" + _username + "'," + _userid + ",'" + _value_unit + "','" + _result + "','" + _abnormity + "','" + _reference + "','" + _sample + "','" + _officename + "'," + _officeid + ") \r\n";
            }
            sqltext = sqltext + "\n commit transaction";
           // Run_sqlCommand returns a status string; "ok" is compared case-insensitively here.
           string OKTF= BasicClass.DB.Run_sqlCommand(sqltext);
           if (OKTF.ToLower() == "ok")
           {
               BasicClass.PubForm.ShowAlertWindows_okButton("写入结果完毕。");
               // Completion is checked only after a successful save.
               ISComplete(label_TJNUM.Text.Trim());
           }
           else
           {
               BasicClass.PubForm.ShowAlertWindows_okButton("错误："+OKTF);
           }
            // Rebinding refreshes the icons, so the saved department shows image 2; it also
            // rebinds the first department's items.
            BindOfficeLIST();
        }

        /// <summary>
        /// 检查体检信息，查询此体检信息下面的科室是否都已经完成录入
        /// </summary>
        /// <param name="TimesID"></param>
        private void ISComplete(string TimesID)
        {
            // The visit counts as complete only when none of its department rows still has _ok=0.
            DataTable DA = BasicClass.DB.GetDatatable("Select * from _result_office where _ok=0 and _userid=" + SqlNumber(TimesID));
            if (DA.Rows.Count ==0)
            {
              // The outcome of this update is not checked or shown.
              BasicClass.DB.Run_sqlCommand("update _sufferer_times set _IScomplete=1 where _myid="+SqlNumber(TimesID));
            }
        }
        /// <summary>
        /// 修改结果数据
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string _entity = "";
            for (int i = 0; i <= listView1.Items.Count - 1; i++)
            {
                _entity = _entity + listView1.Items[i].Text + "|";
            }

            // Same transaction wrapper and department update as saving, so editing also refreshes
            // the summary, doctor, time and disease list.
            string sqltext = "Set XACT_ABORT ON\nBegin Transaction\n";
            sqltext = sqltext + "Update _result_office set _ok=1,_verdict='" + SqlText(textBox1.Text) + "',_date='" + DateTime.Now.ToString() + "',_doctor='" + SqlText(BasicClass.BasicVar.P_LoginUsername) + "',_entity='" + SqlText(_entity) + "' where id=" + SqlNumber(ResultOffice_ID.Text) + "\r\n";
             
            for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
            {
           
                // Only the result text of each row is updated, by the row id that BindGrid_EDIT
                // put in the hidden 项目ID column.
                sqltext =sqltext+ "update _result_item set _result='"+SqlText(dataGridView1.Rows[i].Cells["项目结果"].Value.ToString())+"' where id="+SqlNumber(dataGridView1.Rows[i].Cells["项目ID"].Value.ToString())+" \n";
            }
            sqltext = sqltext + "\n commit transaction";
            string OKTF = BasicClass.DB.Run_sqlCommand(sqltext);
            // Exact, case-sensitive "ok" check; any other reply shows nothing.
            if (OKTF == "ok")
            {
                BasicClass.PubForm.ShowAlertWindows_okButton("修改成功");
            }
        }
        /// <summary>
        /// 在病种名称输入框检索符合的关键词，并且关键词要放到listbox1上面。
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            // Clearing the box neither hides nor empties the suggestion list.
            if (textBox2.Text != "")
            {
                listBox1.Visible = true;
                DataTable RE = BasicClass.DB_Action.GetBingzhong(textBox2.Text.Trim());
                // When the search finds nothing, the list keeps its previous matches.
                if (RE.Rows.Count > 0)
                {
                    listBox1.DataSource = RE;
                    listBox1.DisplayMember = "name";
                    listBox1.ValueMember = "name";
                }
            }
        }
        /// <summary>
        /// 双击搜索出的关键词，放到listview1上。
        /// </summary>
        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            // listBox1.Text is the display text of the selected entry, the name column.
            string str = listBox1.Text.Trim();

            ListViewItem DiseaseItem = new ListViewItem();
            DiseaseItem.Text = str;
            DiseaseItem.Tag = str;
            listView1.Items.Add(DiseaseItem);
            listBox1.Visible = false;
        }
        /// <summary>
        /// 在textbox2上面按下键盘向下键可以将焦点会主要listbox1上面。
        /// </summary>
        private void textBox2_KeyDown(object sender, KeyEventArgs e)
        {
            // Compares the key name as text, so only the Down arrow moves focus to the
            // suggestions.
            if (e.KeyCode.ToString().ToUpper() == "DOWN")
            {
                listBox1.Focus();
            }
        }

        private void listBox1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        /// <summary>
        /// 可以在listbox1上按下回车，将listbox1上面选中的值放到listview中。
        /// </summary>
        private void listBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter adds the selected suggestion the same way as a double-click.
            if (e.KeyCode == Keys.Return)
            {
                string str = listBox1.Text.Trim();
                ListViewItem DiseaseItem = new ListViewItem();
                DiseaseItem.Tag = str;
                DiseaseItem.Text = str;
                DiseaseItem.Name = "dd";
                listView1.Items.Add(DiseaseItem);
                listBox1.Visible = false;
            }
        }
        /// <summary>
        /// 在已选择的listview1上双击，可以删除选中的病症。
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            // FocusedItem can be null when nothing was focused; returning avoids passing a missing
            // item to IndexOf.
            if (listView1.FocusedItem == null)
            {
                return;
            }
            listView1.Items.RemoveAt(listView1.Items.IndexOf(listView1.FocusedItem));
        }
        /// <summary>
        /// 模板双击，带入到小结编辑框中。
        /// </summary>
        private void listBox2_DoubleClick(object sender, EventArgs e)
        {
            // Appends the template on a new line, keeping the existing summary.
            textBox1.Text = textBox1.Text + "\r\n" + listBox2.Text.Trim();
        }

        private void Muban_add_Click(object sender, EventArgs e)
        {
            string Retext;
            // Saves the whole summary text as a new template for the current department name.
            Retext = BasicClass.DB.Run_sqlCommand("insert into _moban (Mobanoffice,mobancount) values ('" + SqlText(OfficeName.Text.Trim()) + "','" + SqlText(textBox1.Text) + "')");
            if (Retext == "ok")
            {
                BasicClass.PubForm.ShowAlertWindows_okButton("新增模板成功。");
            }
            // The list is rebound whether or not the insert worked, so it always shows the stored
            // templates.
            BindMoban(OfficeName.Text.Trim());
        }

        private void Muban_del_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when nothing is selected or the list is empty.
            if (listBox2.SelectedValue == null)
            {
                return;
            }
            string Retext;
            Retext = BasicClass.DB.Run_sqlCommand("delete from _Moban where id=" + SqlNumber(listBox2.SelectedValue.ToString()));
            if (Retext == "ok")
            {
                BasicClass.PubForm.ShowAlertWindows_okButton("删除模板成功。");
            }
            BindMoban(OfficeName.Text.Trim());
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 将文本中的单引号转义，用于拼入SQL字符串。
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling each single quote lets the text sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 数字编号原样拼入SQL，其他内容作为转义后的字符串常量拼入。
        /// </summary>
        private static string SqlNumber(string value)
        {
            // Trims first so that surrounding spaces do not stop a number from being written
            // unquoted.
            string text = value == null ? "" : value.Trim();
            // All is true when the text has no characters, so an empty value comes back as an
            // empty string and not as quoted text.
            if (text.All(c => c >= '0' && c <= '9'))
            {
                return text;
            }
            // Anything with a non-digit, such as "12a", is written as the quoted literal '12a'.
            return "'" + SqlText(text) + "'";
        }

    }
}
