/*
 * Exercises FilterPanel and FilterPanel20 end to end. Each test either writes a form's filter
 * items with WriteSettings or leaves them to DemoServer, then hosts the panel on a form of that
 * name and reads back what its boxes build. Conds flattens a SeekCondition into 'field mark value'
 * strings, so a whole condition list is compared in one assertion, and Box and Field reach boxes
 * and their inner controls by name. Date expectations come from DateTime.Now, so they follow the
 * day the tests run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CCS2012.FilterFile;
using Xunit;
using static CCS2012.Tests.TestHelper;

namespace CCS2012.Tests
{
    public class FilterPanelTests
    {
        /// <summary>
        /// Expected D ranges for the month default run from MonthAgo to Today; both are fixed when
        /// the class loads.
        /// </summary>
        static readonly string Today = DateTime.Now.ToString("yyyy-MM-dd");
        static readonly string MonthAgo = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");

        static string[] Conds(SeekCondition c)
        {
            // E.g. field o.s, Mark in and value 'a','b' give o.s in 'a','b'; an empty value leaves
            // a trailing space, as in orders.sale_id in .
            return c.Condlist.Select(p => p.Fieldname + " " + p.Mark + " " + p.Value).ToArray();
        }

        /// <summary>FilterPanel stacks its boxes one under the other.</summary>
        static void AssertStacked(FilterPanel panel)
        {
            Control.ControlCollection boxes = Field<Panel>(panel, "tableLayoutPanel1").Controls;
            // Each box's Top must equal the Bottom of the box above, so any gap or overlap fails.
            for (int i = 1; i < boxes.Count; i++)
                Assert.Equal(boxes[i - 1].Bottom, boxes[i].Top);
        }

        static FilterItem GP()
        {
            // The grouping item lists field:title pairs; its default field orders.sale_id is what
            // the tests expect as Groupfield, titled 业务员.
            return new FilterItem { ItemType = "GP", Title = "汇总方式", ChooseBoxName = "total", DefaultValue = "orders.sale_id", FieldName = "orders.sale_id:业务员,orders.company_id:客户" };
        }

        [Fact]
        public void FilterPanel20_HandsBackEachBoxAsACondition()
        {
            Pubvar.accWeb = DemoServer();
            // Items are numbered in the order written, so ClearIndex 1 means the TT box and
            // ClearChooseValue(7) means the GP box.
            WriteSettings("frmP20",
                new FilterItem { ItemType = "D", Title = "订单日期", ChooseBoxName = "orderdate", FieldName = "orders.orderdate", DefaultValue = "month" },
                new FilterItem { ItemType = "TT", Title = "客户名称", ChooseBoxName = "company_name", FieldName = "company.name", Mark = "=" },
                new FilterItem { ItemType = "TD", Title = "状态", ChooseBoxName = "status", FieldName = "orders.status", Mark = "in", DefaultValue = "未审核+已审核", ClearIndex = "1", ChooseValueIndex = 0, ChooseTextIndex = 0 },
                new FilterItem { ItemType = "N", Title = "数量", ChooseBoxName = "qty", FieldName = "orders.qty", Mark = ">=", DefaultValue = "5" },
                new FilterItem { ItemType = "T", Title = "业务员", ChooseBoxName = "sale_id", FieldName = "orders.sale_id", Mark = "in", DefaultValue = "全部" },
                new FilterItem { ItemType = "DT", Title = "录入时间", ChooseBoxName = "inputtime", FieldName = "orders.inputtime", DefaultValue = "today" },
                new FilterItem { ItemType = "DYM", Title = "统计月份", ChooseBoxName = "yearmonth", FieldName = "orders.ym", DefaultValue = "year" },
                GP());
            FilterPanel20 panel = new FilterPanel20 { VersionString = "20" };
            using (Host("frmP20", panel))
            {
                Box<TTbox>(panel, "company_name").Controls["textBox1"].Text = "华东";
                // The DT bounds carry a time of day, so the expected values are read from the box
                // instead of computed.
                string[] dt = Box<DTbox>(panel, "inputtime").getValue().Split(',');
                SeekCondition c = panel.getChooseValue20();
                // the DT and DYM ranges are split too, and the DYM box shows the year that its default gives
                Assert.Equal(new[] { "orders.orderdate >= " + MonthAgo, "orders.orderdate < " + Today, "company.name = 华东",
                    "orders.status in '未审核','已审核'", "orders.qty >= 5", "orders.sale_id in ",
                    "orders.inputtime >= " + dt[0], "orders.inputtime <= " + dt[1],
                    "orders.ym >= " + DateTime.Now.AddYears(-1).ToString("yyyy-MM"), "orders.ym <= " + DateTime.Now.ToString("yyyy-MM") }, Conds(c));
                Assert.Equal("orders.sale_id", c.Groupfield);

                // choosing in the TD list hands on that row's value and clears the TT box (its ClearIndex)
                TDbox20 td = Box<TDbox20>(panel, "status");
                ComboBox list = (ComboBox)td.Controls["comboBox1"];
                // Item 0 is the whole default string; the rest are the server's rows.
                Assert.Equal(new[] { "未审核+已审核", "未审核", "已审核", "已发货", "已作废" }, list.Items.Cast<string>());
                list.SelectedIndex = 3;
                // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so its
                // protected raiser is invoked to act as a user's choice.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
                // Item 3 reads server row 2, quoted because the Mark is in.
                Assert.Equal("'已发货'", td.getValue());
                // The TT box has no default in its settings, so once cleared it reads empty.
                Assert.Equal("", panel.ReadTextValue(1));
                td.ClearValue();
                // Back at item 0, the value is the default, quoted per '+' part.
                Assert.Equal("'未审核','已审核'", td.getValue());

                // a cleared GP box goes back to its default grouping
                GPbox gp = Box<GPbox>(panel, "total");
                CheckBox company = Box<CheckBox>(gp, "chk01");
                company.Checked = true;
                // Setting Checked from code does not raise Click, so the handler is called
                // directly; chk01 then adds orders.company_id after the default field.
                Click(gp, "checkBoxClick");
                Assert.Equal("orders.sale_id,orders.company_id", gp.getValue());
                // Index 7 is the GP item; clearing it unchecks chk01 and restores the default
                // field and its caption.
                panel.ClearChooseValue(7);
                Assert.False(company.Checked);
                Assert.Equal("orders.sale_id", gp.getValue());
                Assert.Equal("按:业务员", gp.Controls["txtSelectItem"].Text);
            }
        }

        [Fact]
        public void FilterPanel_Version20_ReadsCheckedBoxesOnly_SplitsRanges_AndGroups()
        {
            // On this panel, D and DT items get the checkbox variants Dbox20 and DTbox20.
            WriteSettings("frmP10v20",
                new FilterItem { ItemType = "DT", Title = "录入时间", ChooseBoxName = "inputtime", FieldName = "orders.inputtime", DefaultValue = "today" },
                new FilterItem { ItemType = "D", Title = "订单日期", ChooseBoxName = "orderdate", FieldName = "orders.orderdate", DefaultValue = "month" },
                new FilterItem { ItemType = "DYM", Title = "统计月份", ChooseBoxName = "yearmonth", FieldName = "orders.ym", DefaultValue = "2" },
                GP());
            FilterPanel panel = new FilterPanel { VersionString = "20" };
            using (Host("frmP10v20", panel))
            {
                AssertStacked(panel);
                Dbox20 d = Box<Dbox20>(panel, "orderdate");
                DTbox20 dt = Box<DTbox20>(panel, "inputtime");
                Assert.True(dt.Check);
                // Only the DT box starts checked, so the D range is left out of the first
                // condition list.
                Assert.False(d.Check);
                string dtValue = dt.getValue();
                string[] range = dtValue.Split(',');
                Assert.Equal(Today, range[0].Substring(0, 10));

                SeekCondition c = panel.getChooseValue20();
                // E.g. in March 2025, the DYM default of 2 gives 2025-01 to 2025-03.
                string from = DateTime.Now.AddMonths(-2).ToString("yyyy-MM"), to = DateTime.Now.ToString("yyyy-MM");
                Assert.Equal(new[] { "orders.inputtime >= " + range[0], "orders.inputtime <= " + range[1], "orders.ym >= " + from, "orders.ym <= " + to }, Conds(c));
                Assert.Equal("orders.sale_id", c.Groupfield);
                Assert.Equal("业务员", c.GpfieldItems.Single().Title);

                // the user checks the second date box, and unchecks the first
                ((CheckBox)d.Controls["checkBox1"]).Checked = true;
                ((CheckBox)dt.Controls["checkBox1"]).Checked = false;
                // With the checks swapped, the D range leads, again ending with < Today.
                Assert.Equal(new[] { "orders.orderdate >= " + MonthAgo, "orders.orderdate < " + Today, "orders.ym >= " + from, "orders.ym <= " + to },
                    Conds(panel.getChooseValue20()));

                // ClearValue brings back what setValue gave
                ((DateTimePicker)dt.Controls["dateTimePicker1"]).Value = new DateTime(2020, 1, 2);
                // Index 0 is the DT item, so clearing it undoes the 2020-01-02 picker value.
                panel.ClearChooseValue(0);
                Assert.Equal(dtValue, dt.getValue());
            }
        }

        [Fact]
        public void FilterPanel_Version10_BuildsItsBoxesFromTheServer_AndOkSplitsDateRanges()
        {
            Pubvar.accWeb = DemoServer();
            // No settings are written for frmDemo, so the nine boxes come from DemoServer's
            // parameters for that form.
            FilterPanel panel = new FilterPanel();
            using (Host("frmDemo", panel))
            {
                AssertStacked(panel);
                List<string> values = panel.getChooseValue();
                Assert.Equal(9, values.Count);
                // getChooseValue gives one string per box, with each range still joined by a
                // comma.
                Assert.Equal(MonthAgo + "," + Today, values[0]);
                Assert.Equal(new[] { "", "", "", "全部", "1", MonthAgo }, values.Skip(2).Take(6));
                // The second range's bounds are not computed here; the check only proves it has
                // exactly two comma-separated parts.
                Assert.Equal(values[1], values[1].Split(',')[0] + "," + values[1].Split(',')[1]);

                int ok = 0;
                panel.ButtonOK += () => ok++;
                // OK raises ButtonOK once and fills ChooseValue with both ranges split into
                // bounds: 2 + 2 + 7 gives eleven entries.
                Click(panel, "toolButton2Type1_Click");
                Assert.Equal(1, ok);
                Assert.Equal(values[0].Split(',').Concat(values[1].Split(',')).Concat(values.Skip(2)), panel.ChooseValue);
            }
        }

        [Fact]
        public void GetInitValue20_GivesEachItemsDefaultCondition()
        {
            WriteSettings("frmInit1",
                new FilterItem { ItemType = "D", FieldName = "o.d", DefaultValue = "month" },
                new FilterItem { ItemType = "DT", FieldName = "o.dt", DefaultValue = "today" },
                new FilterItem { ItemType = "DYM", FieldName = "o.ym", DefaultValue = "year" },
                new FilterItem { ItemType = "TD", FieldName = "o.s", DefaultValue = "a+b", Mark = "in" },
                new FilterItem { ItemType = "N", FieldName = "o.q", DefaultValue = "5" },
                GP());
            WriteSettings("frmInit2", new FilterItem { ItemType = "DT", FieldName = "o.dt", DefaultValue = "today" });
            WriteSettings("frmInit3", new FilterItem { ItemType = "D", FieldName = "o.d", DefaultValue = "-3" });

            FilterPanel20 panel20 = new FilterPanel20 { VersionString = "20" };
            using (Host("frmInit1", panel20))
            {
                SeekCondition c = panel20.getInitValue20();
                // At start-up, the D month range ends with <= Today, unlike the < of
                // getChooseValue20, and the TD in default becomes 'a','b'.
                Assert.Equal(new[] { "o.d >= " + MonthAgo, "o.d <= " + Today,
                    "o.ym >= " + DateTime.Now.AddYears(-1).ToString("yyyy-MM"), "o.ym <= " + DateTime.Now.ToString("yyyy-MM"),
                    "o.s in 'a','b'", "o.q >= 5" }, Conds(c));
                Assert.Equal("orders.sale_id", c.Groupfield);
            }
            // an item without a Mark compares with >=; a panel whose form name is set reads that form's settings, not its host's
            panel20 = new FilterPanel20 { VersionString = "20", frmName = "frmInit2" };
            using (Host("frmInit1", panel20))
            {
                // DT bounds carry a time after the date, hence the space after Today in the
                // expected prefix.
                Assert.StartsWith("o.dt >= " + Today + " ", Conds(panel20.getInitValue20())[0]);
            }
            FilterPanel panel = new FilterPanel { VersionString = "20" };
            using (Host("frmInit2", panel))
            {
                string[] c = Conds(panel.getInitValue20());
                Assert.Equal(2, c.Length);
                Assert.StartsWith("o.dt >= " + Today + " ", c[0]);
                // The today default makes both DT bounds fall on today's date.
                Assert.StartsWith("o.dt <= " + Today + " ", c[1]);
            }
            panel = new FilterPanel { VersionString = "20", frmName = "frmInit3" };
            using (Host("frmInit1", panel))
            {
                // A number as D default counts days back: -3 gives three days ago to today.
                Assert.Equal(new[] { "o.d >= " + DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd"), "o.d <= " + Today }, Conds(panel.getInitValue20()));
            }
        }

        [Fact]
        public void Tbox20_ReadsConstantsAndBoxes_ClearsAndEnablesLinkedBoxes()
        {
            Pubvar.accWeb = DemoServer();
            // FilterIndex L0,0 reads constant 0 and box 0; ClearIndex 2 and EnabledIndex 3 point
            // at the third and fourth items.
            WriteSettings("frmLinks20",
                new FilterItem { ItemType = "TT", ChooseBoxName = "k", DefaultValue = "k1" },
                new FilterItem { ItemType = "T", ChooseBoxName = "sale_id", FieldName = "orders.sale_id", Mark = "in", DefaultValue = "全部", FilterIndex = "L0,0", ClearIndex = "2", EnabledIndex = "3", GridTitle = "代码,业务员", ChooseValueIndex = 0, ChooseTextIndex = 1 },
                new FilterItem { ItemType = "TT", ChooseBoxName = "cleared", DefaultValue = "d2" },
                new FilterItem { ItemType = "TT", ChooseBoxName = "enabled", DefaultEnabled = false });
            FilterPanel20 panel = new FilterPanel20 { VersionString = "20", constant = new List<string> { "C0" } };
            using (Host("frmLinks20", panel))
            {
                Tbox20 sale = Box<Tbox20>(panel, "sale_id");
                Box<TTbox>(panel, "cleared").Controls["textBox1"].Text = "changed";
                // DefaultEnabled false starts the fourth box disabled until the choice enables it.
                Assert.False(Box<TTbox>(panel, "enabled").Enabled);
                AnswerDialog<frmGeneralChoose20>(() => Click(sale, "button1_Click"), f =>
                {
                    // Tbox20 ends each parameter with a semicolon: constant C0, then box 0's
                    // default k1.
                    Assert.Equal("C0;k1;", Field<string>(f, "mFilterPara"));
                    ListView lv = Field<ListView>(f, "listView1");
                    lv.Items[1].Checked = true;
                    // Rows 1 and 3 hand back S01 and S03, quoted and comma-joined because the Mark
                    // is in; the box shows their names comma-joined and unquoted.
                    lv.Items[3].Checked = true;
                    Click(f, "buttonSelect1_Click");
                });
                Assert.Equal("'S01','S03'", sale.getValue());
                Assert.Equal("张伟,王'芳", sale.Controls["textBox1"].Text);
                // The cleared box is back at its default d2, and the fourth box is now enabled.
                Assert.Equal("d2", panel.ReadTextValue(2));
                Assert.True(Box<TTbox>(panel, "enabled").Enabled);
            }
        }

        [Fact]
        public void Tbox_ChoosesOneRow_ReadsConstantsAndBoxes_ClearsAndEnablesLinkedBoxes()
        {
            Pubvar.accWeb = DemoServer();
            // No settings are written for frmDemo, so these boxes come from DemoServer, where
            // company_id starts disabled.
            FilterPanel panel = new FilterPanel { constant = new List<string> { "C0" } };
            using (Host("frmDemo", panel))
            {
                Tbox sale = Box<Tbox>(panel, "sale_id"), company = Box<Tbox>(panel, "company_id");
                Assert.False(company.Enabled);
                AnswerDialog<frmGeneralChoose>(() => Click(sale, "button1_Click"), f =>
                {
                    DataGridView grid = Field<DataGridView>(f, "dalberoDataGridView1");
                    // Row 2 of the salesperson list hands back S02; choosing it enables the linked
                    // company box.
                    grid.CurrentCell = grid.Rows[2].Cells[0];
                    Click(f, "buttonSelect1_Click");
                });
                Assert.Equal("S02", sale.getValue());
                Assert.Equal("李娜", sale.Controls["textBox1"].Text);
                Assert.True(company.Enabled);

                // FilterIndex set here makes the company dialog read constant 0, then box 2, which
                // now holds S02.
                company.FilterIndex = new[] { "L0", "2" };
                AnswerDialog<frmGeneralChoose>(() => Click(company, "button1_Click"), f =>
                {
                    Assert.Equal("C0,S02", Field<string>(f, "mFilterPara"));
                    DataGridView grid = Field<DataGridView>(f, "dalberoDataGridView1");
                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    Click(f, "buttonSelect1_Click");
                });
                // Row 1 of the company list gives C001.
                Assert.Equal("C001", company.getValue());

                // choosing 全部 again hands on nothing, clears the linked box and disables it
                AnswerDialog<frmGeneralChoose>(() => Click(sale, "button1_Click"), f =>
                {
                    DataGridView grid = Field<DataGridView>(f, "dalberoDataGridView1");
                    // Row 0 shows 全部, so getValue returns empty; the company box is disabled again
                    // because the enable check compares the shown text with the default.
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    Click(f, "buttonSelect1_Click");
                });
                Assert.Equal("", sale.getValue());
                Assert.Equal("", company.getValue());
                Assert.False(company.Enabled);
            }
        }
    }
}
