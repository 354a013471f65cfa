/*
 * Exercises the list-choosing dialogs and the month calendar by driving their inner controls and
 * handlers by name through Field, Click and AnswerDialog. The general dialogs get SaleList handed
 * in, so they need no server, while the company dialog takes its list from DemoServer. Each test
 * checks what a dialog hands back in getState, ChooseValue, ChooseText or dtPara after its select
 * button.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CCS2012.libs;
using CCSControl;
using Xunit;
using static CCS2012.Tests.TestHelper;

namespace CCS2012.Tests
{
    public class ChooseDialogTests
    {
        /// <summary>
        /// Row 0 is the 全部 row and row 3's name holds an apostrophe, so searching and quoting meet
        /// a quote character.
        /// </summary>
        static DataTable SaleList()
        {
            DataTable dt = new DataTable("sale_id");
            dt.Columns.Add("code");
            dt.Columns.Add("name");
            dt.Rows.Add("ALL", "全部");
            dt.Rows.Add("S01", "张伟");
            dt.Rows.Add("S02", "李娜");
            dt.Rows.Add("S03", "王'芳");
            return dt;
        }

        /// <summary>
        /// Checking row 0 checks every row, and unchecking any row unchecks row 0. After rows 2 and
        /// 3 are unchecked, only row 1 stays checked, so S01 alone is handed back.
        /// </summary>
        [Fact]
        public void GeneralChoose20_ShowsHandedInList_SearchesAndChecksAll_HandsBackByIndex()
        {
            Pubvar.accWeb = null; // a handed-in list must not ask the server
            using (frmGeneralChoose20 frm = new frmGeneralChoose20("", "sale_id", "frmX", "代码:80,业务员", SaleList()))
            {
                frm.ChooseValueIndex = 0;
                frm.ChooseTextIndex = 1;
                frm.Show();
                ListView lv = Field<ListView>(frm, "listView1");
                Assert.Equal(new[] { "代码", "业务员" }, lv.Columns.Cast<ColumnHeader>().Select(h => h.Text));
                // A title part written as text:width sets that column's width, so 代码:80 gives 80.
                Assert.Equal(80, lv.Columns[0].Width);
                Assert.Equal(4, lv.Items.Count);

                TextBox find = Field<TextBox>(frm, "txt_find");
                find.Text = "'芳";
                // Searching with the apostrophe text leaves only the S03 row.
                Assert.Equal("S03", lv.Items.Cast<ListViewItem>().Single().Text);
                find.Text = "";
                Assert.Equal(4, lv.Items.Count);

                lv.Items[0].Checked = true;
                Assert.True(lv.Items.Cast<ListViewItem>().All(i => i.Checked));
                lv.Items[2].Checked = false;
                Assert.False(lv.Items[0].Checked);
                lv.Items[3].Checked = false;

                Click(frm, "buttonSelect1_Click");
                Assert.True(frm.getState);
                Assert.Equal(new[] { "张伟" }, frm.ChooseText);
                Assert.Equal(new[] { "S01" }, frm.ChooseValue);
            }
            // a title with more columns than the list, and a search that hides the 全部 row: every checked row is handed back
            using (frmGeneralChoose20 frm = new frmGeneralChoose20("", "sale_id", "frmX", "代码,业务员,备注", SaleList()))
            {
                frm.ChooseValueIndex = 0;
                frm.Show();
                ListView lv = Field<ListView>(frm, "listView1");
                // The S0 search hides the 全部 row, so items 0 and 2 are now S01 and S03.
                Field<TextBox>(frm, "txt_find").Text = "S0";
                lv.Items[0].Checked = true;
                lv.Items[2].Checked = true;
                Click(frm, "buttonSelect1_Click");
                Assert.Equal(new[] { "S01", "S03" }, frm.ChooseValue);
            }
        }

        /// <summary>
        /// The single-choice dialog puts the current row's text first and its value second in
        /// ChooseValue: row 2 gives its name, then S02.
        /// </summary>
        [Fact]
        public void GeneralChoose_HandsBackTextAndValueOfTheCurrentRow()
        {
            using (frmGeneralChoose frm = new frmGeneralChoose("", "sale_id", "frmX", "代码,业务员,备注", SaleList())) // one column more than the list
            {
                frm.ChooseValueIndex = 0;
                frm.ChooseTextIndex = 1;
                frm.Show();
                DalberoDataGridView grid = Field<DalberoDataGridView>(frm, "dalberoDataGridView1");
                Assert.Equal(4, grid.Rows.Count);
                grid.CurrentCell = grid.Rows[2].Cells[0];

                Click(frm, "buttonSelect1_Click");
                Assert.True(frm.getState);
                Assert.Equal(new[] { "李娜", "S02" }, frm.ChooseValue);
            }
        }

        /// <summary>
        /// Pubvar.accWeb is set first because the company list comes from the server object. Row 1
        /// hands back its name and code C002, and dtPara keeps the fetched table.
        /// </summary>
        [Fact]
        public void ChooseOneCompany_ListsTheServersCompanies_HandsBackNameAndCode()
        {
            Pubvar.accWeb = DemoServer();
            using (frmChooseOneCompany frm = new frmChooseOneCompany("", "frmDemo", null))
            {
                frm.Show();
                DalberoDataGridView grid = Field<DalberoDataGridView>(frm, "dalberoDataGridView1");
                Assert.Equal(3, grid.Rows.Count);
                grid.CurrentCell = grid.Rows[1].Cells[0];

                Click(frm, "buttonSelect1_Click");
                Assert.True(frm.getState);
                Assert.Equal(new[] { "南方百货", "C002" }, frm.ChooseValue);
                Assert.Equal("OneCompany", frm.dtPara.TableName);
            }
        }

        /// <summary>
        /// OK in the year-month dialog writes 2025-03 into txtthisTime and raises Menology once; a
        /// cancelled dialog changes neither.
        /// </summary>
        [Fact]
        public void MonthCalendar_ShowsTheChosenMonth_AndRaisesMenology_OnlyOnOK()
        {
            DalberoMonthCalendar cal = new DalberoMonthCalendar();
            using (Form form = Host("frmCal", cal))
            {
                int raised = 0;
                cal.Menology += () => raised++;
                TextBox shown = Field<TextBox>(cal, "txtthisTime");

                AnswerDialog<frmYearMonth>(() => Click(cal, "pictureBox1_Click"), f =>
                {
                    Field<NumericUpDown>(f, "nudYear").Value = 2025;
                    Field<NumericUpDown>(f, "nudMonth").Value = 3;
                    Field<Button>(f, "btnOK").PerformClick();
                });
                Assert.Equal("2025-03", shown.Text);
                Assert.Equal(1, raised);

                AnswerDialog<frmYearMonth>(() => Click(cal, "pictureBox1_Click"), f =>
                {
                    Field<NumericUpDown>(f, "nudMonth").Value = 7;
                    Field<Button>(f, "btnEsc").PerformClick();
                });
                // The second dialog set month 7 and then cancelled, so the text stays 2025-03 and
                // the count stays 1.
                Assert.Equal("2025-03", shown.Text);
                Assert.Equal(1, raised);
            }
        }
    }
}
