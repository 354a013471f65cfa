/*
 * Builds a draggable filter panel whose rows are input boxes created from a per-form filter
 * definition, and turns what the user enters into filter values. The definition is keyed by
 * frmName and comes from Pubvar.accWeb.getFilterPara when VersionString is "10", otherwise from
 * FilterSetting.GetFormFilter. Load fills frmName from the parent form and builds the rows.
 * getChooseValue and getChooseValue20 also build them on first use if the table is still empty.
 * Values come back as a plain string list, or as a SeekCondition of field, operator and value
 * entries plus a group field. getInitValue20 derives the same kind of defaults straight from the
 * definition without any boxes. The OK button stores the values in ChooseValue and raises
 * ButtonOK, the close button hides the panel, and mouse drags on the panel, its header strip or
 * its footer strip share one set of drag fields to move it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using CCSControl;
using CCS2012.FilterFile;
using Newtonsoft.Json;

namespace CCS2012
{
    public partial class FilterPanel20 : UserControl, infFilter
    {
        /// <summary>
        /// Constants read by position through ReadConstant; the constant setter replaces the whole
        /// list reference rather than copying entries into it.
        /// </summary>
        private List<string> _constant = new List<string>();
        /// <summary>
        /// Values gathered when the OK button is pressed. toolButton2Type1_Click clears and refills
        /// this list in place, while btnOK_Click swaps in a new list from getChooseValue.
        /// </summary>
        private List<string> mChooseValue = new List<string>();
        /// <summary>
        /// Holds every table passed to SetDataTable so GetDataTable can find it later by name.
        /// </summary>
        DataSet dts = new DataSet();
        /// <summary>
        /// "10" selects initFilterItem10 and any other value selects initFilterItem20. It has to be
        /// set before the rows are built, because rebuilding only happens through Load or through a
        /// read while the table is still empty.
        /// </summary>
        private string _VersionString = "10";
        public FilterPanel20()
        {
            InitializeComponent();
        }
        public List<string> constant
        {
            get { return _constant; }
            set { _constant = value; }
        }
        /// <summary>
        /// Raised with no arguments after the OK handlers have refreshed ChooseValue, so
        /// subscribers read the values from ChooseValue or the read methods.
        /// </summary>
        public delegate void ButtonOkClickEventHandler();
        public event ButtonOkClickEventHandler ButtonOK;
        /// <summary>
        /// Key used to look up the filter definition. It is set by the getChooseValue overloads
        /// that take a name, or by Load from the containing form's Name when it is still empty.
        /// </summary>
        public string frmName { get; set; }
        public List<string> ChooseValue
        {
            get { return mChooseValue; }
            set { mChooseValue = value; }
        }
        /// <summary>
        /// Filled by initFilterItem10 with the first table returned by getFilterPara;
        /// initFilterItem20 never sets it.
        /// </summary>
        public DataTable dtFilterPara { get; set; }
        public string VersionString
        {
            get { return _VersionString; }
            set { _VersionString = value; }
        }
        /// <summary>
        /// Rows are addressed by their position in tableLayoutPanel1.Controls, which is the order
        /// they were added, so nIndex follows the definition order. Each child is cast to
        /// UserControlBox before the call.
        /// </summary>
        public string ReadTextValue(int nIndex)
        {
            return ((UserControlBox)this.tableLayoutPanel1.Controls[nIndex]).getValue();
        }
        /// <summary>
        /// Uses the same position-based addressing as ReadTextValue.
        /// </summary>
        public void ClearChooseValue(int nIndex)
        {
            ((UserControlBox)this.tableLayoutPanel1.Controls[nIndex]).ClearValue();
        }
        /// <summary>
        /// Enables or disables one row box, addressed by the same position as ReadTextValue.
        /// </summary>
        public void SetEnabled(int nIndex, bool tEnabled)
        {
            ((UserControlBox)this.tableLayoutPanel1.Controls[nIndex]).Enabled = tEnabled;
        }

        /// <summary>
        /// DataSet.Tables.Add throws if the table already belongs to another DataSet or if a table
        /// with the same name is already stored, so each name can be registered only once.
        /// </summary>
        public void SetDataTable(DataTable dt)
        {
            dts.Tables.Add(dt);
        }

        /// <summary>
        /// Linear search with an exact, case-sensitive name match. Returns a Copy of structure and
        /// rows, so changes made by the caller never reach the stored table. Returns null when no
        /// table has that name.
        /// </summary>
        public DataTable GetDataTable(string tTableName)
        {
            for (int i = 0; i < dts.Tables.Count; i++)
            {
                if (dts.Tables[i].TableName == tTableName)
                {
                    return dts.Tables[i].Copy();
                }
            }

            return null;
        }
        /// <summary>
        /// Stores the name in frmName, where it stays for later calls, and then reads through the
        /// parameterless overload.
        /// </summary>
        public List<string> getChooseValue(string tFormName)
        {
            frmName = tFormName;
            return getChooseValue();
        }
        /// <summary>
        /// Builds the rows on demand when none exist yet, so a caller that set frmName can read
        /// values before Load has run. The result holds one string per row in row order, so
        /// result[i] matches ReadTextValue(i). A D row gives a single string here and is not split.
        /// </summary>
        public List<string> getChooseValue()
        {
            if (this.tableLayoutPanel1.Controls.Count == 0)
            {
                this.initFilterItem();
            }
            List<string> result = new List<string>();
            for (int i = 0; i < this.tableLayoutPanel1.Controls.Count; i++)
            {
                result.Add(((UserControlBox)this.tableLayoutPanel1.Controls[i]).getValue());
            }
            return result;
        }

        /// <summary>
        /// Stores the name in frmName for later calls, then builds the condition through the
        /// parameterless overload.
        /// </summary>
        public SeekCondition getChooseValue20(string tFormName)
        {
            frmName = tFormName;
            return getChooseValue20();
        }

        /// <summary>
        /// Lets getChooseValue20 and getInitValue20 re-enter themselves on the UI thread through
        /// Control.Invoke.
        /// </summary>
        protected delegate SeekCondition GetValueDelegate();

        /// <summary>
        /// When called from another thread, Invoke runs this same method on the control's thread
        /// and blocks the caller until the SeekCondition comes back. Reading the row boxes
        /// therefore always happens on the UI thread.
        /// </summary>
        public SeekCondition getChooseValue20()
        {
            if (this.InvokeRequired)
            {
                return (SeekCondition)this.Invoke(new GetValueDelegate(getChooseValue20));
            }
            if (this.tableLayoutPanel1.Controls.Count == 0)
            {
                this.initFilterItem();
            }
            SeekCondition result = new SeekCondition();
            // "NON" stays as the group field unless a checked GP row replaces it.
            result.Groupfield = "NON";
            for (int i = 0; i < this.tableLayoutPanel1.Controls.Count; i++)
            {
                SeekConditionParament tSeekConditionParament = null;
                // Only rows whose Check flag is set add anything; an unchecked row adds no
                // condition and leaves Groupfield unchanged.
                if (((UserControlBox)this.tableLayoutPanel1.Controls[i]).Check)
                {
                    string tValue = ((UserControlBox)this.tableLayoutPanel1.Controls[i]).getValue();
                    switch (((UserControlBox)this.tableLayoutPanel1.Controls[i]).Type)
                    {
                        // A D row returns "start,end". The two parts become a half-open range,
                        // field >= start and field < end. For example, the value "A,B" yields
                        // (field, >=, A) and (field, <, B). The value is expected to contain the
                        // comma, since ss[1] is read.
                        case "D":
                            string[] ss = tValue.Split(new char[] { ',' });
                            tSeekConditionParament = new SeekConditionParament();
                            tSeekConditionParament.Value = ss[0];
                            tSeekConditionParament.Fieldname = ((UserControlBox)this.tableLayoutPanel1.Controls[i]).FieldName;
                            tSeekConditionParament.Mark = ">=";
                            result.Condlist.Add(tSeekConditionParament);
                            tSeekConditionParament = new SeekConditionParament();
                            tSeekConditionParament.Value = ss[1];
                            tSeekConditionParament.Fieldname = ((UserControlBox)this.tableLayoutPanel1.Controls[i]).FieldName;
                            tSeekConditionParament.Mark = "<";
                            result.Condlist.Add(tSeekConditionParament);
                            // continue skips the single-condition block after the switch, so a
                            // range row adds exactly two entries.
                            continue;
                        // DT and DYM rows share the same two-part split but close the range with
                        // "<=", so the end value itself is included.
                        case "DT":
                        case "DYM":
                            ss = tValue.Split(new char[] { ',' });
                            tSeekConditionParament = new SeekConditionParament();
                            tSeekConditionParament.Value = ss[0];
                            tSeekConditionParament.Fieldname = ((UserControlBox)this.tableLayoutPanel1.Controls[i]).FieldName;
                            tSeekConditionParament.Mark = ">=";
                            result.Condlist.Add(tSeekConditionParament);
                            tSeekConditionParament = new SeekConditionParament();
                            tSeekConditionParament.Value = ss[1];
                            tSeekConditionParament.Fieldname = ((UserControlBox)this.tableLayoutPanel1.Controls[i]).FieldName;
                            tSeekConditionParament.Mark = "<=";
                            result.Condlist.Add(tSeekConditionParament);
                            continue;
                        // A GP row sets the grouping field and adds no condition. If several GP
                        // rows are checked, the last one in row order wins.
                        case "GP":
                            result.Groupfield = tValue;
                            continue;
                    }

                    // Every other type adds one condition that uses the box's own Mark as the
                    // operator, so the operator comes from the definition stored on the box when
                    // it was built.
                    tSeekConditionParament = new SeekConditionParament();
                    tSeekConditionParament.Value = tValue;
                    tSeekConditionParament.Fieldname = ((UserControlBox)this.tableLayoutPanel1.Controls[i]).FieldName;
                    tSeekConditionParament.Mark = ((UserControlBox)this.tableLayoutPanel1.Controls[i]).Mark;
                    result.Condlist.Add(tSeekConditionParament);
                
                }


            }
            return result;

        }

        /// <summary>
        /// Builds the starting conditions from the FilterSetting definition alone, without creating
        /// or reading any boxes. It returns null when frmName has no definition, unlike
        /// getChooseValue20, which always returns an object. An empty Mark on an item falls back to
        /// "&gt;=" for the first condition of that item.
        /// </summary>
        public SeekCondition getInitValue20()
        {
            if (this.InvokeRequired)
            {
                return (SeekCondition)this.Invoke(new GetValueDelegate(getInitValue20));
            }
            // One flag is shared by D and DT items, so only the first item of either type produces
            // a date range; every later D or DT item is skipped.
            bool tFirst = true;
            SeekCondition result = new SeekCondition();
            SeekConditionParament tSeekConditionParament = null;
            result.Groupfield = "NON";
            FilterFile.FormFilter tFormFilter = FilterSetting.GetFormFilter(this.frmName);
            if (tFormFilter == null)
            {
                return null;
            }
            foreach (FilterItem tItem in tFormFilter.LstItem)
            {
                switch (tItem.ItemType)
                {
                    case "D":
                        if (!tFirst)
                            continue;
                        tFirst = false;
                        // "month" spans from one month ago to today, and "today" puts today at
                        // both ends. Any other value is read as a signed day offset through
                        // Convert.ToInt16. For example, "-7" gives seven days ago through today,
                        // while text that is not a number throws FormatException.
                        switch (tItem.DefaultValue.ToLower())
                        {
                            case "month":
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                // The start operator is the item's Mark, or ">=" when it is empty.
                                // The end operator is always "<=", so the end date is included
                                // here.
                                tSeekConditionParament.Mark = tItem.Mark == "" ? ">=" : tItem.Mark;
                                tSeekConditionParament.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                                result.Condlist.Add(tSeekConditionParament);
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = "<=";
                                tSeekConditionParament.Value = DateTime.Now.ToString("yyyy-MM-dd");
                                result.Condlist.Add(tSeekConditionParament);
                                break;
                            case "today":
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = tItem.Mark == "" ? ">=" : tItem.Mark;
                                tSeekConditionParament.Value = DateTime.Now.ToString("yyyy-MM-dd");
                                result.Condlist.Add(tSeekConditionParament);
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = "<=";
                                tSeekConditionParament.Value = DateTime.Now.ToString("yyyy-MM-dd");
                                result.Condlist.Add(tSeekConditionParament);
                                break;
                            default:
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = tItem.Mark == "" ? ">=" : tItem.Mark;
                                tSeekConditionParament.Value = DateTime.Now.AddDays(Convert.ToInt16(tItem.DefaultValue)).ToString("yyyy-MM-dd");
                                result.Condlist.Add(tSeekConditionParament);
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = "<=";
                                tSeekConditionParament.Value = DateTime.Now.ToString("yyyy-MM-dd");
                                result.Condlist.Add(tSeekConditionParament);
                                break;
                        }
                        break;
                    // A DL item gives a single lower bound of one month ago, date only.
                    case "DL":
                        tSeekConditionParament = new SeekConditionParament();
                        tSeekConditionParament.Fieldname = tItem.FieldName ;
                        tSeekConditionParament.Mark = tItem .Mark ==""?">=":tItem .Mark;
                        tSeekConditionParament.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                        result.Condlist.Add(tSeekConditionParament);
                        break;

                    // A DTL item gives the same one-month-ago lower bound in the date-only format.
                    case "DTL":
                        tSeekConditionParament = new SeekConditionParament();
                        tSeekConditionParament.Fieldname = tItem.FieldName ;
                        tSeekConditionParament.Mark = tItem.Mark ==""?">=":tItem .Mark;
                        tSeekConditionParament.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");
                        result.Condlist.Add(tSeekConditionParament);
                        break;

                    // Same rules as D, including the shared first-item flag, but values carry the
                    // time as "yyyy-MM-dd HH:mm:ss".
                    case "DT":
                        if (!tFirst)
                            continue;
                        tFirst = false;
                        switch (tItem.DefaultValue.ToLower())
                        {
                            case "month":
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = tItem.Mark == "" ? ">=" : tItem.Mark;
                                tSeekConditionParament.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss");
                                result.Condlist.Add(tSeekConditionParament);
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = "<=";
                                tSeekConditionParament.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                result.Condlist.Add(tSeekConditionParament);
                                break;
                            case "today":
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = tItem.Mark == "" ? ">=" : tItem.Mark;
                                tSeekConditionParament.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                result.Condlist.Add(tSeekConditionParament);
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = "<=";
                                tSeekConditionParament.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                result.Condlist.Add(tSeekConditionParament);
                                break;
                            default:
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = tItem.Mark == "" ? ">=" : tItem.Mark;
                                tSeekConditionParament.Value = DateTime.Now.AddDays(Convert.ToInt16(tItem.DefaultValue)).ToString("yyyy-MM-dd HH:mm:ss");
                                result.Condlist.Add(tSeekConditionParament);
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = "<=";
                                tSeekConditionParament.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                result.Condlist.Add(tSeekConditionParament);
                                break;
                        }
                        break;
                    // DYM items ignore the first-item flag, so every one adds a range. Values use
                    // the "yyyy-MM" format.
                    case "DYM":
                        switch (tItem.DefaultValue.ToLower())
                        {
                            // "year" runs from the same month last year to the current month.
                            case "year":
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = tItem.Mark == "" ? ">=" : tItem.Mark;
                                tSeekConditionParament.Value = DateTime.Now.AddYears(-1).ToString("yyyy-MM");
                                result.Condlist.Add(tSeekConditionParament);
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = "<=";
                                tSeekConditionParament.Value = DateTime.Now.ToString("yyyy-MM");
                                result.Condlist.Add(tSeekConditionParament);
                                break;
                            // The number is negated before AddMonths, so a positive count goes
                            // back in time. For example, "3" gives three months ago through this
                            // month. This differs from D and DT, where the day offset is added as
                            // written.
                            default:
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = tItem.Mark == "" ? ">=" : tItem.Mark;
                                tSeekConditionParament.Value = DateTime.Now.AddMonths(-Convert.ToInt16(tItem.DefaultValue)).ToString("yyyy-MM");
                                result.Condlist.Add(tSeekConditionParament);
                                tSeekConditionParament = new SeekConditionParament();
                                tSeekConditionParament.Fieldname = tItem.FieldName;
                                tSeekConditionParament.Mark = "<=";
                                tSeekConditionParament.Value = DateTime.Now.ToString("yyyy-MM");
                                result.Condlist.Add(tSeekConditionParament);
                                break;

                        }
                        break;

                    // T, TT and N items pass DefaultValue through unchanged as the condition
                    // value.
                    case "T":
                        tSeekConditionParament = new SeekConditionParament();
                        tSeekConditionParament.Fieldname = tItem.FieldName;
                        tSeekConditionParament.Mark = tItem.Mark == "" ? ">=" : tItem.Mark;
                        tSeekConditionParament.Value = tItem.DefaultValue;
                        result.Condlist.Add(tSeekConditionParament);
                        break;
                    
                    case "TT":
                        tSeekConditionParament = new SeekConditionParament();
                        tSeekConditionParament.Fieldname = tItem.FieldName;
                        tSeekConditionParament.Mark = tItem.Mark == "" ? ">=" : tItem.Mark;
                        tSeekConditionParament.Value = tItem.DefaultValue;
                        result.Condlist.Add(tSeekConditionParament);
                        break;
                    // The raw Mark is passed to getTDInitValue, not the ">=" fallback, so an "in"
                    // mark turns a plus-separated default into a quoted list.
                    case "TD":
                        tSeekConditionParament = new SeekConditionParament();
                        tSeekConditionParament.Fieldname = tItem.FieldName;
                        tSeekConditionParament.Mark = tItem.Mark == "" ? ">=" : tItem.Mark;
                        tSeekConditionParament.Value = getTDInitValue(tItem .Mark ,tItem .DefaultValue);
                        result.Condlist.Add(tSeekConditionParament);
                        break;
                    case "N":
                        tSeekConditionParament = new SeekConditionParament();
                        tSeekConditionParament.Fieldname = tItem.FieldName;
                        tSeekConditionParament.Mark = tItem.Mark == "" ? ">=" : tItem.Mark;
                        tSeekConditionParament.Value = tItem.DefaultValue;
                        result.Condlist.Add(tSeekConditionParament);
                        break;
                    // Sets the group field without adding a condition; the last GP item in the
                    // definition wins.
                    case "GP":
                        result.Groupfield = tItem.DefaultValue;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Converts a TD default into a condition value. An empty default stays empty, and Mark is
        /// compared after trimming and lowering case. With Mark "in", "A+B" becomes "'A','B'". Any
        /// other Mark returns the default unchanged.
        /// </summary>
        private string getTDInitValue(string Mark, string mDefaultValue)
        {
            if (mDefaultValue == "")
            {
                return "";
            }
            else if (Mark.ToLower().Trim() == "in")
            {
                string result = "";
                foreach (string s in mDefaultValue.Split(new char[] { '+' }))
                {
                    // A comma goes before every quoted part except when nothing has been written
                    // yet.
                    result += (result == "" ? "" : ",")
                        + "'" + s + "'";
                }
                return result;
            }
            else
                return mDefaultValue;


        }
        /// <summary>
        /// An index at or past the end of the list shows a message box naming the index and returns
        /// an empty string instead of throwing.
        /// </summary>
        public string ReadConstant(int nIndex)
        {
            if (nIndex >= this._constant.Count)
            {
                MessageBox.Show("无此编号[" + nIndex.ToString() + "]常量");
                return "";
            }
            else
            {
                return this._constant[nIndex];
            }

        } 
        private void addRow(string tType)
        {
        }
        /// <summary>
        /// Chooses the source of the row definitions from VersionString; both builders add to the
        /// table without removing rows that are already there.
        /// </summary>
        private void initFilterItem()
        {
            if (_VersionString == "10")
            { 
                this.initFilterItem10();
            }
            else
            { 
                this.initFilterItem20();
            }
        }
        /// <summary>
        /// Builds rows from the first table returned by getFilterPara. It does nothing when
        /// Pubvar.accWeb is null or the call reports failure. Each row's Type column picks the box
        /// class. Index comes from the ShowIndex column rather than from the row position, and
        /// FieldName and Mark are not set here.
        /// </summary>
        private void initFilterItem10()
        {
            
            if (Pubvar.accWeb == null)
            {
                return;
            }
            DataSet tDataSet = new DataSet();
            if (!Pubvar.accWeb.getFilterPara(frmName, ref tDataSet))
            {
                return;
            }
            dtFilterPara = tDataSet.Tables[0];
            
            if (dtFilterPara == null)
                return;
            // The designer leaves one row and sets GrowStyle to FixedSize, and a fixed-size
            // TableLayoutPanel throws when more controls are added than it has cells. The loop
            // therefore adds the missing rows first. For example, 4 definition rows with RowCount
            // 1 add 3 rows of 30 pixels, so RowStyles[0..3] all exist for the height assignments
            // below.
            if (dtFilterPara.Rows.Count > this.tableLayoutPanel1.RowCount)
            {
                int nRowCount = this.tableLayoutPanel1.RowCount;
                
                for (int i = 1; i <= dtFilterPara.Rows.Count - nRowCount; i++)
                {
                    this.tableLayoutPanel1.RowCount = this.tableLayoutPanel1.RowCount + 1; 
                    this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute,30f));
                }
            }

            int nIndex = 0;
            // Running total of the row box heights, applied to the table afterwards so panel1's
            // AutoScroll can scroll a list taller than the visible area.
            int rHeight = 0;
            foreach (DataRow dr in dtFilterPara.Rows)
            {
                // A Type value with no case adds no box, but nIndex still advances, so that row
                // keeps its default height and later boxes stay aligned with their RowStyles.
                switch (dr["Type"].ToString())
                {
                    case "D":
                        Dbox newDbox = new Dbox();
                        newDbox.Name = dr["ChooseBoxName"].ToString();
                        
                        // D boxes start checked, so their range counts in getChooseValue20 without
                        // the user ticking it.
                        newDbox.Check = true;
                        switch (dr["DefaultValue"].ToString().ToLower())
                        {

                            case "month":
                                newDbox.setValue(dr["Title"].ToString(), DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                break;
                            case "today":
                                newDbox.setValue(dr["Title"].ToString(), DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                break;
                            default:
                                // Any other default is a signed day offset. For example, "-30"
                                // starts the range thirty days before today.
                                newDbox.setValue(dr["Title"].ToString(), DateTime.Now.AddDays(Convert.ToInt16(dr["DefaultValue"])).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                break;
                        }
                        newDbox.Index = Convert.ToInt16(dr["ShowIndex"]);
                        newDbox.Enabled = Convert.ToBoolean(dr["DefaultEnabled"]);
                        rHeight += newDbox.Height;
                        // Sizes this row to the box's own height so the box is not clipped.
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newDbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newDbox);

                        break;
                    case "DL":
                        DLbox newDLbox = new DLbox();
                        newDLbox.Name = dr["ChooseBoxName"].ToString();
                        newDLbox.setValue(dr["Title"].ToString(), DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"));
                        newDLbox.Index = Convert.ToInt16(dr["ShowIndex"]);
                        newDLbox.Enabled = Convert.ToBoolean(dr["DefaultEnabled"]);
                        rHeight += newDLbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newDLbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newDLbox);
                        break;

                    case "DTL":
                        DTLbox newDTLbox = new DTLbox();
                        newDTLbox.Name = dr["ChooseBoxName"].ToString();
                        newDTLbox.setValue(dr["Title"].ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        newDTLbox.Index = Convert.ToInt16(dr["ShowIndex"]);
                        newDTLbox.Enabled = Convert.ToBoolean(dr["DefaultEnabled"]);
                        rHeight += newDTLbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newDTLbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newDTLbox);
                        break;
                    case "DT":
                        DTbox newDTbox = new DTbox();
                        newDTbox.Name = dr["ChooseBoxName"].ToString();
                        
                        newDTbox.Check = true;
                        switch (dr["DefaultValue"].ToString().ToLower())
                        {
                            case "month":
                                newDTbox.setValue(dr["Title"].ToString(), DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                break;
                            case "today":
                                newDTbox.setValue(dr["Title"].ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                break;
                            default:
                                newDTbox.setValue(dr["Title"].ToString(), DateTime.Now.AddDays(Convert.ToInt16(dr["DefaultValue"])).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                break;
                        }
                        newDTbox.Index = Convert.ToInt16(dr["ShowIndex"]);
                        newDTbox.Enabled = Convert.ToBoolean(dr["DefaultEnabled"]);
                        rHeight += newDTbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newDTbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newDTbox);
                        break;


                    case "T":
                        // The T box receives this panel. Its FilterIndex, ClearIndex and
                        // EnabledIndex columns are comma lists split into string arrays, and an
                        // empty column gives a one-element array holding "".
                        Tbox newTbox = new Tbox(this );
                        newTbox.Name = dr["ChooseBoxName"].ToString(); 
                        newTbox.setValue(dr["Title"].ToString(), dr["DefaultValue"].ToString(), dr["ChooseBoxName"].ToString());
                        newTbox.Index = Convert.ToInt16(dr["ShowIndex"]);
                        newTbox.FilterIndex = dr["FilterIndex"].ToString().Split(new char[] { ',' });
                        
                        newTbox.ClearIndex = dr["ClearIndex"].ToString().Split(new char[] { ',' });
                        newTbox.Enabled = Convert.ToBoolean(dr["DefaultEnabled"]);
                        newTbox.EnabledIndex = dr["EnabledIndex"].ToString().Split(new char[] { ',' });
                        newTbox.GridTitle =dr["GridTitle"].ToString ();
                        newTbox.ChooseValueIndex = Convert.ToInt16(dr["ChooseValueIndex"]);
                        newTbox.ChooseTextIndex = Convert.ToInt16(dr["ChooseTextIndex"]);
                        newTbox.frmName = frmName;
                        rHeight += newTbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newTbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newTbox);
                        break;
                    case "TT":
                        TTbox newTTbox = new TTbox();
                        newTTbox.Name = dr["ChooseBoxName"].ToString();
                        newTTbox.setValue(dr["Title"].ToString(), dr["DefaultValue"].ToString());
                        newTTbox.Index = Convert.ToInt16(dr["ShowIndex"]);
                        newTTbox.Enabled = Convert.ToBoolean(dr["DefaultEnabled"]);
                         rHeight += newTTbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newTTbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newTTbox);
                        break;
                    case "TD":
                        TDbox newTDbox = new TDbox();
                        newTDbox.Name = dr["ChooseBoxName"].ToString();
                        newTDbox.setValue(dr["Title"].ToString(), dr["DefaultValue"].ToString());
                        newTDbox.Index = Convert.ToInt16(dr["ShowIndex"]);
                        newTDbox.Enabled = Convert.ToBoolean(dr["DefaultEnabled"]);
                        rHeight += newTDbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newTDbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newTDbox);
                        break;

                    case "N":
                        Nbox newNbox = new Nbox();
                        newNbox.Name = dr["ChooseBoxName"].ToString();
                        newNbox.setValue(dr["Title"].ToString(), dr["DefaultValue"].ToString());
                        newNbox.Index = Convert.ToInt16(dr["ShowIndex"]);
                        newNbox.Enabled = Convert.ToBoolean(dr["DefaultEnabled"]);
                        rHeight += newNbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newNbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newNbox);
                        break;
                }
                nIndex++;
            }
            this.tableLayoutPanel1.Height = rHeight;
        }

        /// <summary>
        /// Builds rows from FilterSetting and returns when frmName has no definition. Each box gets
        /// its list position as Index, plus FieldName and Mark, which getChooseValue20 reads back.
        /// It adds the DYM and GP types and uses Tbox20 and TDbox20 for T and TD.
        /// </summary>
        private void initFilterItem20()
        {
            FormFilter tFormFilter = FilterSetting.GetFormFilter(frmName);
            if (tFormFilter == null)
            {
                return;
            }
            // Grows the fixed-size table first so every item has a cell and a RowStyle, for the
            // same reason as in initFilterItem10.
            if (tFormFilter.LstItem.Count > this.tableLayoutPanel1.RowCount)
            {
                int nRowCount = this.tableLayoutPanel1.RowCount;
                for (int i = 1; i <= tFormFilter.LstItem.Count - nRowCount; i++)
                {
                    this.tableLayoutPanel1.RowCount = this.tableLayoutPanel1.RowCount + 1;
                    this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
                }
            }
            int nIndex = 0;
            int nHeight = 0;
            foreach (FilterItem nitem in tFormFilter.LstItem)
            {
                switch (nitem.ItemType)
                {
                    case "D":

                        Dbox newDbox = new Dbox();
                        newDbox.Name = nitem.ChooseBoxName; 
                        newDbox.Check = true;
                        switch (nitem.DefaultValue.ToLower())
                        {

                            // Same date choices as in getInitValue20, so the box shows what
                            // getInitValue20 would report for this item.
                            case "month":
                                newDbox.setValue(nitem.Title, DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                break;
                            case "today":
                                newDbox.setValue(nitem.Title, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                break;
                            default:
                                newDbox.setValue(nitem.Title, DateTime.Now.AddDays(Convert.ToInt16(nitem.DefaultValue)).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                break;
                        }
                        newDbox.Index = nIndex;
                        newDbox.Enabled = Convert.ToBoolean(nitem.DefaultEnabled);
                        newDbox.FieldName = nitem.FieldName;
                        newDbox.Mark = nitem.Mark;
                        nHeight += newDbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newDbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newDbox);
                        
                        break;
                    case "DL":
                        DLbox newDLbox = new DLbox();
                        newDLbox.Name = nitem.ChooseBoxName;
                        newDLbox.setValue(nitem.Title, DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"));
                        newDLbox.Index = nIndex;
                        newDLbox.Enabled = Convert.ToBoolean(nitem.DefaultEnabled);
                        newDLbox.FieldName = nitem.FieldName;
                        newDLbox.Mark = nitem.Mark;
                        nHeight += newDLbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newDLbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newDLbox);

                        break;
                    case "DTL":
                        DTLbox newDTLbox = new DTLbox();
                        newDTLbox.Name = nitem.ChooseBoxName;
                        // Starts one month back, date only, matching the DTL default in
                        // getInitValue20.
                        newDTLbox.setValue(nitem.Title, DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"));
                        newDTLbox.Index = nIndex;
                        newDTLbox.Enabled = Convert.ToBoolean(nitem.DefaultEnabled);
                        newDTLbox.FieldName = nitem.FieldName;
                        newDTLbox.Mark = nitem.Mark;
                        nHeight += newDTLbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newDTLbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newDTLbox);
                        break;
                    case "DT":
                        {
                            DTbox newDTbox = new DTbox();
                            newDTbox.Name = nitem.ChooseBoxName;
                            newDTbox.Check = true;
                            switch (nitem.DefaultValue.ToLower())
                            {
                                case "month":
                                    newDTbox.setValue(nitem.Title, DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                    break;
                                case "today":
                                    newDTbox.setValue(nitem.Title, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                    break;
                                default:
                                    newDTbox.setValue(nitem.Title, DateTime.Now.AddDays(Convert.ToInt16(nitem.DefaultValue)).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                    break;
                            }
                            newDTbox.Index = nIndex;
                            newDTbox.Enabled = Convert.ToBoolean(nitem.DefaultEnabled);
                            newDTbox.FieldName = nitem.FieldName;
                            newDTbox.Mark = nitem.Mark;
                            nHeight += newDTbox.Height;
                            this.tableLayoutPanel1.RowStyles[nIndex].Height = newDTbox.Height;
                            this.tableLayoutPanel1.Controls.Add(newDTbox);
                        }
                        break;
                    case "DYM":
                        DYMbox newDYMbox = new DYMbox();
                        newDYMbox.Name = nitem.ChooseBoxName;
                        // "year" shows the last twelve months; any other value is a month count
                        // that is negated, so "6" starts six months back.
                        switch (nitem.DefaultValue.ToLower())
                        {
                            case "year":
                                newDYMbox.setValue(nitem.Title, DateTime.Now.AddYears(-1).ToString("yyyy-MM"), DateTime.Now.ToString("yyyy-MM"));
                                break;

                            default:
                                newDYMbox.setValue(nitem.Title, DateTime.Now.AddMonths(-Convert.ToInt16(nitem.DefaultValue)).ToString("yyyy-MM"), DateTime.Now.ToString("yyyy-MM"));
                                break;
                        }
                        newDYMbox.Index = nIndex;
                        newDYMbox.Enabled = Convert.ToBoolean(nitem.DefaultEnabled);
                        newDYMbox.FieldName = nitem.FieldName;
                        newDYMbox.Mark = nitem.Mark ;
                        nHeight += newDYMbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newDYMbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newDYMbox);
                        break;
                    case "T":
                        {
                            Tbox20 newTbox = new Tbox20(this);
                            newTbox.Name = nitem.ChooseBoxName;
                            newTbox.setValue(nitem.Title, nitem.DefaultValue, nitem.ChooseBoxName);
                            newTbox.Index = nIndex;
                            // Trim removes only the outer spaces before splitting, so spaces after
                            // inner commas remain inside the entries.
                            newTbox.FilterIndex = nitem.FilterIndex.Trim().Split(new char[] { ',' });
                            newTbox.ClearIndex = nitem.ClearIndex.Trim().Split(new char[] { ',' });
                            newTbox.Enabled = Convert.ToBoolean(nitem.DefaultEnabled);
                            newTbox.FieldName = nitem.FieldName;
                            newTbox.Mark = nitem.Mark;
                            newTbox.EnabledIndex = nitem.EnabledIndex.Trim().Split(new char[] { ',' });
                            newTbox.GridTitle = nitem.GridTitle;
                            newTbox.ChooseValueIndex = Convert.ToInt16(nitem.ChooseValueIndex);
                            newTbox.ChooseTextIndex = Convert.ToInt16(nitem.ChooseTextIndex);
                            newTbox.frmName = frmName;
                            nHeight += newTbox.Height;
                            this.tableLayoutPanel1.RowStyles[nIndex].Height = newTbox.Height;
                            this.tableLayoutPanel1.Controls.Add(newTbox);
                        }
                        break;
                    case "TT":
                        TTbox newTTbox = new TTbox();
                        newTTbox.Name = nitem.ChooseBoxName;
                        newTTbox.setValue(nitem.Title, nitem.DefaultValue);
                        newTTbox.Index = nIndex;
                        newTTbox.Enabled = Convert.ToBoolean(nitem.DefaultEnabled);
                        newTTbox.FieldName = nitem.FieldName;
                        newTTbox.frmName = frmName;
                        newTTbox.Mark = nitem.Mark;
                        nHeight += newTTbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newTTbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newTTbox);
                        break;
                    case "TD":
                        // Here setValue is called after the other properties are set, unlike most
                        // other row types. It takes GridTitle and the trimmed DefaultValue.
                        TDbox20 newTDbox = new TDbox20(this );

                        newTDbox.Name  = nitem.ChooseBoxName;
                        newTDbox.Index =nIndex;
                        newTDbox.Enabled = Convert.ToBoolean(nitem.DefaultEnabled);
                        newTDbox.FieldName = nitem.FieldName;
                        newTDbox.frmName = frmName;
                        newTDbox.ClearIndex = nitem.ClearIndex.Trim().Split(new char[] { ',' });
                        newTDbox.ChooseValueIndex = Convert.ToInt16(nitem.ChooseValueIndex);
                        newTDbox.ChooseTextIndex = Convert.ToInt16(nitem.ChooseTextIndex);
                        newTDbox.Mark = nitem.Mark;
                        newTDbox.setValue(nitem.Title, nitem.GridTitle, nitem .DefaultValue .Trim ());
                        nHeight += newTDbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newTDbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newTDbox);
                        break;
                    case "N":
                        Nbox newNbox = new Nbox();
                        newNbox.Name = nitem.ChooseBoxName;
                        newNbox.setValue(nitem.Title, nitem.DefaultValue);
                        newNbox.Index = nIndex;
                        newNbox.Enabled = Convert.ToBoolean(nitem.DefaultEnabled);
                        newNbox.FieldName = nitem.FieldName;
                        newNbox.Mark = nitem.Mark;
                         nHeight += newNbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newNbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newNbox);
                        break;
                    case "GP":
                        // The GP box receives FieldName through setValue as well as through the
                        // property. In getChooseValue20 its value becomes the SeekCondition group
                        // field rather than a condition.
                        GPbox newGPbox = new GPbox();
                        newGPbox.Name = nitem.ChooseBoxName;
                        newGPbox.setValue(nitem.Title, nitem.FieldName, nitem.DefaultValue);
                        newGPbox.Index = nIndex;
                        newGPbox.Enabled = Convert.ToBoolean(nitem.DefaultEnabled);
                        newGPbox.FieldName = nitem.FieldName;
                        newGPbox.Mark = nitem.Mark ;
                        nHeight += newGPbox.Height;
                        this.tableLayoutPanel1.RowStyles[nIndex].Height = newGPbox.Height;
                        this.tableLayoutPanel1.Controls.Add(newGPbox);
                        break;
                }
                nIndex++;

            }
            // Sets the table height to the sum of the row box heights so panel1 can scroll when
            // the rows exceed it.
            this.tableLayoutPanel1.Height = nHeight;
        }
        /// <summary>
        /// When no name was supplied, the containing form's Name becomes the definition key, and
        /// the rows are then built from that definition.
        /// </summary>
        private void FilterPanel_Load(object sender, EventArgs e)
        {
            if(string .IsNullOrEmpty (this.frmName))
                this.frmName = this.FindForm().Name;
            if (this.frmName != null)
            {

                initFilterItem();
            }
        }
        /// <summary>
        /// Replaces ChooseValue with one string per row and then notifies ButtonOK subscribers, if
        /// there are any.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            mChooseValue = getChooseValue();
            if (ButtonOK != null)
            {
                this.ButtonOK();
            }
        }

        /// <summary>
        /// Hides the panel; the rows and their values stay for the next time it is shown.
        /// </summary>
        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }
        /// <summary>
        /// Drag state shared by the panel and by the header and footer strips that forward their
        /// mouse events: the grab point and whether a drag is in progress.
        /// </summary>
        private int mX1 = 0;
        private int mY1 = 0;
        private bool mMove = false;

        /// <summary>
        /// Records where the pointer went down, in the coordinates of the control that got the
        /// event, and starts dragging.
        /// </summary>
        private void FilterPanel_MouseDown(object sender, MouseEventArgs e)
        {
            this.mX1 = e.X;
            this.mY1 = e.Y;
            mMove = true;
        }

        private void FilterPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (mMove)
            {
                // Shifts the panel by how far the pointer has moved from the grab point. For
                // example, grabbed at X 10 and now at X 14, Left grows by 4. After the move the
                // pointer sits at X 10 again relative to the panel, so the offset does not build
                // up.
                this.Left -= this.mX1 - e.X;
                this.Top -= this.mY1 - e.Y;
            }
        }

        /// <summary>
        /// Ends the drag, so later moves leave the panel where it is.
        /// </summary>
        private void FilterPanel_MouseUp(object sender, MouseEventArgs e)
        {
            mMove = false;
        }

        /// <summary>
        /// Refills ChooseValue in place, ignoring each row's Check flag. D and DT rows are split
        /// into start and end entries, and every other row adds one entry. For example, rows D then
        /// T give three entries: start, end, and the T value. So an index into ChooseValue can
        /// differ from the row index.
        /// </summary>
        private void toolButton2Type1_Click(object sender, EventArgs e)
        {
            this.mChooseValue.Clear();
            string [] ss; 
            for (int i = 0; i < this.tableLayoutPanel1.Controls.Count; i++)
            {
                switch (((UserControlBox)this.tableLayoutPanel1.Controls[i]).Type)
                {
                    case "DT":
                        ss = ((UserControlBox)this.tableLayoutPanel1.Controls[i]).getValue().Split(new char[] { ',' });
                        this.mChooseValue.Add(ss[0]);
                        this.mChooseValue.Add(ss[1]);
                        break;
                    case "D":
                        ss = ((UserControlBox)this.tableLayoutPanel1.Controls[i]).getValue().Split(new char[] { ',' });
                        this.mChooseValue.Add(ss[0]);
                        this.mChooseValue.Add(ss[1]);
                        break; 
                    default:  
                         this.mChooseValue.Add(((UserControlBox)this.tableLayoutPanel1.Controls[i]).getValue());
                        break;
                }
            }
            // Subscribers are notified only after ChooseValue has been rebuilt.
            if (ButtonOK != null)
            {
                this.ButtonOK();
            }
        }

        /// <summary>
        /// The close button only hides the panel; nothing is disposed and the values stay in place.
        /// </summary>
        private void toolButton2Type2_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        /// <summary>
        /// The header strip covers the top edge and receives its own mouse events, so they are
        /// forwarded to let the panel be dragged by its title bar.
        /// </summary>
        private void panel4_MouseDown(object sender, MouseEventArgs e)
        {
            FilterPanel_MouseDown(sender, e);
        }

        private void panel4_MouseMove(object sender, MouseEventArgs e)
        {
            FilterPanel_MouseMove(sender, e);
        }

        private void panel4_MouseUp(object sender, MouseEventArgs e)
        {
            FilterPanel_MouseUp(sender, e);
        }

        /// <summary>
        /// The footer strip forwards its mouse events in the same way, so the panel can also be
        /// dragged by its bottom strip around the buttons.
        /// </summary>
        private void panel7_MouseDown(object sender, MouseEventArgs e)
        {
            FilterPanel_MouseDown(sender, e);
        }

        private void panel7_MouseMove(object sender, MouseEventArgs e)
        {
            FilterPanel_MouseMove(sender, e);
        }

        private void panel7_MouseUp(object sender, MouseEventArgs e)
        {
            FilterPanel_MouseUp(sender, e);
        }

       
    }
}
