/*
 * Registers a person's check-up visit and, for walk-ins, sets up per-office result rows. SaveVisit
 * escapes the stored strings through SqlText and SqlNumber into one transactional batch: a
 * _sufferer_info row on the first visit and a _sufferer_times row every time, run by
 * DB.Run_sqlCommand. When that succeeds and ISyuyue is "0", NoYUyue maps the pipe-separated item
 * groups to offices through the cached Itemgroup table, fetches LIS numbers for groups of the LIS
 * office, and writes LIS_TJ_NUM and _result_office rows in a second batch. While it works, the
 * shared BasicVar.ThreadISOK flag reads "RUN".
 */
using System;
using System.Globalization;

namespace Lorveto._6.Register
{
    class InputSufferer
    {
        /// <summary>
        /// All fields are raw strings from the caller; numeric ones are checked only when SqlNumber
        /// or Convert is applied to them.
        /// </summary>
        string Times, suffererid, SuffererName, Suf_time, Age_date, YB_card, ID_card, Tel, Admin,
          ItemcountID, ItemCountname, GroupID, UnitID, ISyuyue, DR_dengji, ismarriage, PAY, Address, Sex, photopath,timesID,Unitname,PYM;

        public InputSufferer(string _times, string _suffererID, string _SuffererName, string _Suf_time, string _Age_date,
            string _YB_card, string _ID_card, string _tel, string _Address, string _admin, string _itemCountid, string _ItemCountName,
            string _groupID, string _unitID, string _pay, string _ISyuyue, string _DR_dengji, string _ISmarriage, string _Sex, string _photopath,
            string _timesID, string _unitName ,string _PYM)
        {
            this.Times = _times;
            this.suffererid = _suffererID;
            this.SuffererName = _SuffererName;
            this.Suf_time = _Suf_time;
            this.Age_date = _Age_date;
            this.YB_card = _YB_card;
            this.ID_card = _ID_card;
            this.Tel = _tel;
            this.Admin = _admin;
            this.ItemcountID = _itemCountid;
            this.ItemCountname = _ItemCountName;
            this.GroupID = _groupID;
            this.ISyuyue = _ISyuyue;
            this.DR_dengji = _DR_dengji;
            this.ismarriage = _ISmarriage;
            this.PAY = _pay;
            this.Sex = _Sex;
            this.UnitID = _unitID;
            this.Address = _Address;
            this.photopath = _photopath;
            this.timesID = _timesID;
            this.Unitname = _unitName;
            this.PYM = _PYM;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside '...' in the SQL text, e.g. it's
        /// becomes it''s; null stays null and concatenates as empty.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// A value that parses as an invariant-culture decimal is emitted unquoted in canonical
        /// form, e.g. " 007 " becomes 7 and "1,200" becomes 1200; anything else, null and empty
        /// included, becomes a quoted escaped literal such as 'abc' or ''.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return "'" + SqlText(value) + "'";
        }

        /// <summary>
        /// Saves the visit in one batch: a new person row only on the first visit, then always a
        /// visit row, wrapped in begin/commit with XACT_ABORT so both land together or neither.
        /// </summary>
        public  void SaveVisit( )
        {
           
            // Convert.ToInt16 throws on non-numeric text or values beyond 32767; a null Times
            // gives 0, so no person row is written.
            int timesi = System.Convert.ToInt16(this.Times);
            string rtn = "Set XACT_ABORT ON\nBegin Transaction\n";
            // Only visit number 1 creates the _sufferer_info row; later visits add only the
            // _sufferer_times row.
            if (timesi == 1)
            {
                // The registration time is DateTime.Now formatted by the current culture and
                // inserted as quoted text; _age_year takes Age_date unquoted when it parses as a
                // number.
                rtn = rtn + "Insert into _sufferer_info(_myid,_date,_times,_name,_age_year,_YB_card,_ID_card,_address,_tel,_Admin,_Sex,_PHOTO_PATH,_PYJM) values(" 
                + SqlNumber(this.suffererid) + ",'" + DateTime.Now.ToString() +
                    "',1,'" + SqlText(this.SuffererName) + "'," + SqlNumber(this.Age_date) + ",'" + SqlText(this.YB_card) + "','" + SqlText(this.ID_card) + "','" + SqlText(this.Address)
                    + "','" + SqlText(this.Tel) + "','" + SqlText(this.Admin) + "','" + SqlText(this.Sex) + "','" + SqlText(this.photopath) + "','"+SqlText(this.PYM)+"')\n";
            }

            // _Myid here takes timesID, the same value NoYUyue writes as _sufferer_ID in
            // LIS_TJ_NUM and as _userid in _result_office.
            rtn = rtn + "Insert into _sufferer_times (_Sufferer_ID,_name,_itemCountID,_itemCountname,_unitGroupID,_unitID,_pay,_ISyuyue,_DR_dengji,_ISmarriage,_time_input,_sex,_Myid,_age,_unitname,_PYJM)";

            // _age receives Age_date quoted as text.
            rtn = rtn + " values(" + SqlNumber(this.suffererid) + ",'" + SqlText(this.SuffererName) + "','" + SqlText(this.ItemcountID) + "','" + SqlText(this.ItemCountname) + "'," + SqlNumber(this.GroupID)
                     + "," + SqlNumber(this.UnitID) + ",'" + SqlText(this.PAY) + "'," + SqlNumber(this.ISyuyue) + ",'" + SqlText(this.DR_dengji) + "','" + SqlText(this.ismarriage) + "','" + DateTime.Now.ToString() + "','"
                     + SqlText(this.Sex) + "','" + SqlText(this.timesID) + "','" + SqlText(Age_date) + "','"+SqlText(this.Unitname)+"','"+SqlText(this.PYM)+"')\n";

            rtn = rtn + "\n commit transaction";
           
            // A failure does not throw: Run_sqlCommand shows it, it is logged, and the walk-in step
            // below does not run for a visit that was not saved.
            string re = BasicClass.DB.Run_sqlCommand(rtn);
            // This entry is written whether or not the batch succeeded; the failure entry follows
            // it.
            BasicClass.Log.InsLog("增加新体检人员", "预约:" + this.ISyuyue + ",姓名：" + this.SuffererName + ",年龄:" + this.Age_date + ",性别:" + this.Sex + "单位/分组" + this.UnitID + "/" +this.GroupID + ",检查内容:" + this.ItemCountname);
            if (re != "ok")
            {
                BasicClass.Log.InsLog("严重数据错误", "SQL:" + rtn + "，错误信息:" + re);
                return;
            }
            if (this.ISyuyue == "0")
            {
                //没有预约时，显示(有预约返回时,不显示)
                int year, age1, ageyear;
                year = System.DateTime.Now.Year;
                // Convert.ToInt16 throws if Age_date is not a whole number; the value left in
                // Age_date and passed to NoYUyue is the current year minus that number.
                age1 = System.Convert.ToInt16(Age_date);
                ageyear = year - age1;
                this.Age_date = ageyear.ToString();

                InputSufferer.NoYUyue(this.ItemcountID, this.suffererid, this.SuffererName, this.Sex, this.Age_date, this.Unitname,this.timesID);
            }
        }

        //没有预约时，直接生成LIS数据
        public static  void NoYUyue(string itemID, string Userid, string sufferername, string Sufferer_Sex, string Sufferer_age, string Unit1,string Times_ID)
        {
            BasicClass.BasicVar.ThreadISOK = "RUN";
            
            BasicClass.Log.InsLog("", "预约现在是关。要写入到其他表中数据");
            // One row per item group, holding the group and its office as found by GetOfficeInfo.
            System.Data.DataTable LIStable = new System.Data.DataTable();
            LIStable.Columns.Add("ItemGroupID", typeof(string));
            LIStable.Columns.Add("ItemGroupName", typeof(string));
            LIStable.Columns.Add("OfficeID",typeof(string));
            LIStable.Columns.Add("OfficeName",typeof(string));
            string[] arry = itemID.Split('|');
            // itemID is expected to end with '|': for "12|15|" Split gives three elements and the
            // loop adds rows for 12 and 15; an empty itemID gives no rows, and the batch below
            // then holds only begin and commit.
            for (int i = 0; i <= arry.Length - 2; i++)//arry[arry.Length-1]都是""
            {
                System.Data.DataRow dr = LIStable.NewRow();
                // DataRow column names are case-insensitive, so "itemGroupID" reaches the
                // ItemGroupID column.
                dr["itemGroupID"] = arry[i].Trim();
                // GetOfficeInfo throws when the group is not in the cached Itemgroup table, before
                // any of this method's SQL runs.
                string[] officeinfo = GetOfficeInfo(arry[i].Trim());
                dr["ItemGroupName"] = officeinfo[2];
                dr["OfficeID"] = officeinfo[0];
                dr["OfficeName"]=officeinfo[1];

                LIStable.Rows.Add(dr);
            }//将项目组添加到table中

            string centerRTN = "";
            string LogCenter = "Set XACT_ABORT ON\nBegin Transaction\n";
            // Offices are visited in OfficeList order, so the _result_office rows follow that
            // order rather than the order in itemID.
            for (int i = 0; i <= BasicClass.DB_Action.OfficeList.Rows.Count - 1; i++)
            {
                string officeID = BasicClass.DB_Action.OfficeList.Rows[i]["_office_id"].ToString();
                string officeName = BasicClass.DB_Action.OfficeList.Rows[i]["_office_name"].ToString();
                string officePei = "";
                string officetmp = "";
                // officecount counts this office's groups; officetmp collects their codes and
                // officePei their names, each followed by '|'.
                int officecount = 0;
                for (int j = 0; j <= LIStable.Rows.Count - 1; j++)
                {
                    //判断大表中的科室是否和项目组中的科室相同，如果相同，则组织生成结果时修改。
                    if (LIStable.Rows[j]["OfficeID"].ToString().Trim() == BasicClass.DB_Action.OfficeList.Rows[i]["_office_id"].ToString().Trim())
                    {
                        officecount++;
                        // The LIS office is recognised by its name through P_LISofficename, not by
                        // its ID.
                        if (LIStable.Rows[j]["OfficeName"].ToString() == BasicClass.BasicVar.P_LISofficename)//如果是LIS科室单独处理，否则读结果成组合数据组合在一起
                        {
                            string itemGroup = LIStable.Rows[j]["itemGroupID"].ToString().Trim();
                            itemGroup=itemGroup.Replace("|","");
                            string itemCount = BasicClass.DB_Action.Get_Sql_Return_one_char("select _itemCount from _item_group where _groupid=" + SqlNumber(itemGroup));

                            // Each LIS group gets its own number from LISLib, requested with the
                            // group's _itemCount with pipes removed.
                            string LIS_num = LISLib.LISDB.Out_TJ_num(sufferername, itemCount.Replace("|", ""), "17", Sufferer_Sex, Sufferer_age);
                            // For the LIS office, officetmp lists LIS numbers instead of group
                            // IDs, e.g. two LIS groups give "n1|n2|".
                            officetmp = officetmp + LIS_num + "|";
                            officePei = officePei + LIStable.Rows[j]["ItemGroupName"].ToString().Trim() + "|";

                            LogCenter = LogCenter + "insert into LIS_TJ_NUM(_LISNUM,_TJNUM,_XMname,_age,_Sex,_unit,_name,_sufferer_ID,_print_order) values('"
                                + SqlText(LIS_num) + "'," +
                                SqlNumber(LIStable.Rows[j]["itemGroupID"].ToString().Trim()) + ",'" +
                                SqlText(LIStable.Rows[j]["ItemGroupName"].ToString().Trim()) + "','" +
                                SqlText(Sufferer_age) + "','" +
                                SqlText(Sufferer_Sex) + "','" +
                                SqlText(Unit1) + "','" +
                                SqlText(sufferername) + "'," +
                                SqlNumber(Times_ID) + "," +
                               SqlNumber(BasicClass.DB_Action.Get_Item_group_print_order(LIStable.Rows[j]["itemGroupID"].ToString().Trim()))+")\n";

                                                
                        }
                        else
                        {
                            // Other offices list group IDs, e.g. groups 12 and 15 in one office
                            // give "12|15|" as that office's _itemCount.
                            officetmp = officetmp + LIStable.Rows[j]["itemGroupID"].ToString().Trim() + "|";
                            officePei = officePei + LIStable.Rows[j]["ItemGroupName"].ToString().Trim() + "|";
                        }
                    }
                }
                // Offices holding none of the visit's groups get no _result_office row.
                if (officecount > 0)
                {
                    LogCenter = LogCenter + "insert into _result_office(_officeID,_officename,_userid,_username,_itemCount) values("
                    + SqlNumber(officeID) + ",'" + SqlText(officeName) + "'," + SqlNumber(Times_ID) + ",'" + SqlText(sufferername) + "','" + SqlText(officetmp) + "')\n";
                    // centerRTN feeds only the log entry below, not the SQL.
                    centerRTN = centerRTN + "更新科室结果分组姓名" + sufferername + ",项目:" + officePei + ",项目编码:" + officetmp;
                }
            }
            LogCenter = LogCenter + "\n commit transaction";
            BasicClass.Log.InsLog("更新", centerRTN);
            // A failure here is shown by Run_sqlCommand and logged; ThreadISOK still goes back to
            // "STOP". An exception earlier would leave it at "RUN".
            string center = BasicClass.DB.Run_sqlCommand(LogCenter);
            if (center != "ok")
            {
                BasicClass.Log.InsLog("更新分组数据-严重数据错误", "SQL语句错误:" + LogCenter + "错误信息：" + center);
            }
            else
            {
                BasicClass.Log.InsLog("更新科室结果分组完毕", "姓名" + sufferername + ",项目:" + itemID);
            }
            
            BasicClass.BasicVar.ThreadISOK = "STOP";
        }
        /// <summary>
        /// 获得科室相关信息
        /// </summary>
        /// <param name="ItemGroupID"></param>
        /// <returns>string[0]科室编号，string[1]科室名称，string[2]项目名称</returns>
        public static string[] GetOfficeInfo(string ItemGroupID)
        {
            // The ID is pasted into the Select filter, so a non-numeric value makes the expression
            // fail or match nothing; with no match, db[0] throws IndexOutOfRangeException.
            System.Data.DataRow[] db = BasicClass.DB_Action.Itemgroup.Select("_groupid=" + ItemGroupID);
            string[] rtn = new string[3];
            rtn[0] = db[0]["_officeID"].ToString();
            rtn[1] = db[0]["_officename"].ToString();
            rtn[2] = db[0]["_groupname"].ToString();

            return rtn;
        }
    }
}
