/*
 * Drives the InputResult result-entry form without a visible user: each test logs in, opens a
 * registered visit, picks an office, edits grid cells, calls the form's private handlers by name,
 * and then checks the alerts captured by Ui.Run together with the rows written to the main
 * database. The form field carries the open screen across the helpers, so Open, or a direct
 * construction as in the rule test, must come before DoubleClickOffice, Column or Diseases.
 * Dispose releases whichever form the test left behind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Lorveto._6.BasicClass;
using Lorveto._6.EndScan;
using Xunit;

namespace Lorveto.Tests
{
    /// <summary>Result entry per office: items, lab results, rules, diseases, templates, save and edit.</summary>
    public class InputResultTests : IDisposable
    {
        /// <summary>
        /// Stays null until Open runs or a test constructs the form itself, which is why Dispose
        /// checks it.
        /// </summary>
        InputResult form;

        /// <summary>Opens the screen as the user; returns the alerts that it opened.</summary>
        List<string> Open(string visitId, string user = "admin", string pwd = "123")
        {
            // Logging in before the form is built decides which offices the form lists and which
            // doctor name a save records; the boolean result is not checked here.
            DB.ISHaveSystemUser(user, pwd);
            form = new InputResult(visitId);
            // Show runs inside Ui.Run, so any alert raised while the form loads is collected and
            // returned instead of blocking the test.
            return Ui.Run(() => form.Show());
        }

        void DoubleClickOffice(string office)
        {
            // Exactly one item ends up selected, the one whose text equals the office, so the
            // handler acts on that office alone; a name that matches nothing leaves no item
            // selected.
            foreach (ListViewItem item in Ui.Field<ListView>(form, "listView2").Items) item.Selected = item.Text == office;
            Ui.Call(form, "listView2_DoubleClick", form, EventArgs.Empty);
        }

        string[] Column(string name)
        {
            // Reads one grid column by its header name; Convert.ToString turns a null cell into an
            // empty string, so the array always has one entry per row.
            return Ui.Field<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[name].Value)).ToArray();
        }

        string[] Diseases()
        {
            // listView1 holds the diseases chosen for the office that is open, in the order they
            // were added.
            return Ui.Field<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        public void Dispose()
        {
            if (form != null) form.Dispose();
        }

        [Fact]
        public void Header_AndOnlyTheUsersOffices()
        {
            // The visit gets items 1 and 2, which the save test shows fall under 内科 and 外科; the
            // age check below expects a birth year of 1980.
            string visitId = Db.Register("孙科室", "1|2|");
            // The user waike sees only 外科 among the visit's two offices, and its item is already
            // in the grid without a double click.
            Open(visitId, "waike", "456");
            Assert.Equal("孙科室", Ui.Field<Label>(form, "label_Name").Text);
            Assert.Equal((DateTime.Now.Year - 1980).ToString(), Ui.Field<Label>(form, "label_AGE").Text);
            Assert.Equal(new[] { "外科" }, Ui.Field<ListView>(form, "listView2").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            Assert.Equal(new[] { "皮肤" }, Column("项目名称"));
        }

        [Fact]
        public void Save_StoresTheOfficeAndTheVisitIsCompleteWhenEveryOfficeIsDone()
        {
            string visitId = Db.Register("周保存", "1|2|");
            Open(visitId);
            // Opening 内科 fills the grid with its two items and their pre-filled results.
            DoubleClickOffice("内科");
            Assert.Equal(new[] { "血压", "心率" }, Column("项目名称"));
            Assert.Equal(new[] { "正常", "75" }, Column("项目结果"));
            // A heart rate of 120 is typed in; double-clicking textBox1 runs the rules, which
            // write one summary line and add the disease 心动过速.
            Ui.Field<DataGridView>(form, "dataGridView1").Rows[1].Cells["项目结果"].Value = "120";
            Ui.Call(form, "textBox1_DoubleClick", form, EventArgs.Empty);
            Assert.Equal("心率120次/分，心率过快\r\n", Ui.Field<TextBox>(form, "textBox1").Text);
            Assert.Equal(new[] { "心动过速" }, Diseases());

            // button1 saves the open office and raises exactly one alert.
            Assert.Equal(new[] { "提示:写入结果完毕。" }, Ui.Run(() => Ui.Call(form, "button1_Click", form, EventArgs.Empty)).ToArray());
            // The office row records done, the logged-in user's name, and the chosen diseases as a
            // pipe-terminated list.
            DataRow office = Db.Query(Db.Main, "select * from _result_office where _userid=@p0 and _officename=@p1", visitId, "内科").Rows[0];
            Assert.Equal(true, office["_ok"]);
            Assert.Equal("张医生", office["_doctor"]);
            Assert.Equal("心动过速|", office["_entity"]);
            // Item rows are flattened into name/result pairs in insertion order, so the edited 120
            // must be the last value.
            Assert.Equal(new object[] { "血压", "正常", "心率", "120" }, Db.Query(Db.Main, "select _itemname,_result from _result_item where _userid=@p0 order by id", visitId)
                .Rows.Cast<DataRow>().SelectMany(r => r.ItemArray).ToArray());
            // The visit stays incomplete while 外科 is still unsaved.
            Assert.Equal(false, Db.Query(Db.Main, "select _IScomplete from _sufferer_times where _Myid=@p0", visitId).Rows[0][0]);

            // Saving the second office with no edits is enough to mark the whole visit complete.
            DoubleClickOffice("外科");
            Ui.Run(() => Ui.Call(form, "button1_Click", form, EventArgs.Empty));
            Assert.Equal(true, Db.Query(Db.Main, "select _IScomplete from _sufferer_times where _Myid=@p0", visitId).Rows[0][0]);
        }

        [Fact]
        public void Edit_ChangesTheResultsOfADoneOffice()
        {
            string visitId = Db.Register("吴修改", "2|");
            Open(visitId);
            DoubleClickOffice("外科");
            Ui.Run(() => Ui.Call(form, "button1_Click", form, EventArgs.Empty));
            DoubleClickOffice("外科");
            // Reopening an office that is already saved shows the edit button, button2, which
            // updates the stored item rows.
            Assert.True(Ui.Field<Button>(form, "button2").Visible);
            Ui.Field<DataGridView>(form, "dataGridView1").Rows[0].Cells["项目结果"].Value = "皮疹";
            Assert.Equal(new[] { "提示:修改成功" }, Ui.Run(() => Ui.Call(form, "button2_Click", form, EventArgs.Empty)).ToArray());
            Assert.Equal("皮疹", Db.Query(Db.Main, "select _result from _result_item where _userid=@p0", visitId).Rows[0][0]);
        }

        [Fact]
        public void LabOffice_ListsResultsByNumber_AndAlertsWhereANumberHasNone()
        {
            // Two lab items give two lab numbers, but only the first gets a result row in the
            // output database, so the incomplete-results alert appears both on open and when 检验科
            // is opened.
            string visitId = Db.Register("郑化验", "3|3|");
            string[] numbers = Db.Query(Db.Main, "select _LISNUM from LIS_TJ_NUM where _sufferer_ID=@p0 order by id", visitId).Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
            Db.Execute(Db.LisOut, "insert into _Alrolix (病案号,送检标本,项目名称,测试结果,单位,异常标志,正常值范围,项目编号) values (@p0,'全血','白细胞','12','10^9/L','↑','4-10','301')", numbers[0]);
            string[] incomplete = { "提示:提示，该体检人员部分化验项目结果不全，请检查后再保存。" };
            Assert.Equal(incomplete, Open(visitId).ToArray());
            Assert.Equal(incomplete, Ui.Run(() => DoubleClickOffice("检验科")).ToArray());
            Assert.Equal(new[] { "白细胞" }, Column("项目名称"));
            Assert.Equal(new[] { "12" }, Column("项目结果"));
            Assert.Equal(new[] { "4-10" }, Column("参考值"));
            Ui.Call(form, "textBox1_DoubleClick", form, EventArgs.Empty);
            // The summary joins name, result and unit with no separator, then adds the flag and
            // the reference range after commas.
            Assert.Equal("白细胞1210^9/L，↑，参考值4-10\r\n", Ui.Field<TextBox>(form, "textBox1").Text);
        }

        /// <summary>
        /// Each row gives a rule kind, the result text, the two bounds and whether the rule should
        /// fire; none of the results is a number.
        /// </summary>
        [Theory]
        [InlineData("等于", "偏高", "偏高", "", true)]
        [InlineData("包含", "有皮疹", "皮疹", "", true)]
        [InlineData("大于", "偏高", "100", "", false)]
        [InlineData("小于", "偏低", "60", "", false)]
        [InlineData("区间", "正常", "60", "100", false)]
        public void RunRule_FiveKindsWithANonNumericResult(string kind, string result, string bound1, string bound2, bool matches)
        {
            // Built but not shown and with no login, so only RunRule's own effect on textBox1 and
            // listView1 is observed.
            form = new InputResult("1");
            // Arguments in order: kind, item, result, unit, flag, range, method, pipe list of
            // diseases, output template, bound 1, bound 2; the template's |结果名称| and |结果| parts
            // become the item name and the result.
            Ui.Call(form, "RunRule", kind, "心率", result, "次/分", "-", "60-100", "测量", "甲病|乙病|", "|结果名称|:|结果|", bound1, bound2);
            Assert.Equal(matches ? "心率:" + result + "\r\n" : "", Ui.Field<TextBox>(form, "textBox1").Text);
            // On a match, 甲病|乙病| is split into two diseases; the numeric kinds fail to match on
            // 偏高, 偏低 or 正常 and add nothing.
            Assert.Equal(matches ? new[] { "甲病", "乙病" } : new string[0], Diseases());
        }

        [Fact]
        public void Diseases_FoundByPinyin_AddedWithEnterOrDoubleClick_RemovedWithDoubleClick()
        {
            Open("1");
            ListBox found = Ui.Field<ListBox>(form, "listBox1");
            // Typing initials into textBox2 refills listBox1 with the matching diseases; GX yields
            // two rows, read through each DataRowView's name column.
            Ui.Field<TextBox>(form, "textBox2").Text = "GX";
            Assert.Equal(new[] { "高血压", "高血脂" }, found.Items.Cast<DataRowView>().Select(r => r["name"].ToString()).ToArray());
            found.SelectedIndex = 1;
            // Enter adds the selected second row and the double-click below adds the first, so
            // listView1 keeps the order in which they were added.
            Ui.Call(form, "listBox1_KeyDown", found, new KeyEventArgs(Keys.Return));
            found.SelectedIndex = 0;
            Ui.Call(form, "listBox1_DoubleClick", found, EventArgs.Empty);
            Assert.Equal(new[] { "高血脂", "高血压" }, Diseases());
            ListView chosen = Ui.Field<ListView>(form, "listView1");
            // Double-clicking listView1 removes the focused item, which must be set here because
            // no mouse sets it.
            chosen.FocusedItem = chosen.Items[0];
            Ui.Call(form, "listView1_DoubleClick", chosen, EventArgs.Empty);
            Assert.Equal(new[] { "高血压" }, Diseases());
        }

        [Fact]
        public void Templates_InsertAddDelete()
        {
            Open("1");
            ListBox templates = Ui.Field<ListBox>(form, "listBox2");
            TextBox summary = Ui.Field<TextBox>(form, "textBox1");
            // Double-clicking the template list puts a template into the summary on a new line,
            // which is why the text starts with \r\n.
            Ui.Call(form, "listBox2_DoubleClick", templates, EventArgs.Empty);
            Assert.Equal("\r\n心肺未见异常", summary.Text);

            summary.Text = "甲状腺未触及肿大";
            // The summary text is saved as a new template and the list reloads with it second.
            Assert.Equal(new[] { "提示:新增模板成功。" }, Ui.Run(() => Ui.Call(form, "Muban_add_Click", form, EventArgs.Empty)).ToArray());
            Assert.Equal(new[] { "心肺未见异常", "甲状腺未触及肿大" }, templates.Items.Cast<DataRowView>().Select(r => r["MobanCOunt"].ToString()).ToArray());
            templates.SelectedIndex = 1;
            // The selected second template is deleted, leaving one.
            Assert.Equal(new[] { "提示:删除模板成功。" }, Ui.Run(() => Ui.Call(form, "Muban_del_Click", form, EventArgs.Empty)).ToArray());
            Assert.Equal(1, templates.Items.Count);
        }
    }
}
