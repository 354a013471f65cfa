/*
 * Hosts a filter box that the user can drag. It builds one input box for each configured filter
 * item and turns the values entered into query conditions. initFilterItem runs on Load, or on
 * first read if no boxes exist yet. It picks the row-based path through Pubvar.accWeb or the
 * FilterSetting path according to VersionString, then stacks the boxes inside tableLayoutPanel1.
 * frmName keys both lookups, so it must be set before either runs. Results come back as a flat
 * string list (getChooseValue, ChooseValue) or as a SeekCondition (getChooseValue20), and
 * getInitValue20 derives default conditions from configuration without building any boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CCSControl;
using AccessWeb;
using CCS2012.FilterFile;

namespace CCS2012
{
    public partial class FilterPanel : UserControl,infFilter
    {
        /// <summary>
        /// Mouse position, relative to the pressed control, at the moment the drag started.
        /// MouseMove compares each new position with it.
        /// </summary>
        private int mX1;
        private int mY1;
        /// <summary>
        /// True between MouseDown and MouseUp. MouseMove does nothing while it is false.
        /// </summary>
        private Boolean mMove;
        /// <summary>
        /// Signature of the ButtonOK event. It carries no arguments, so handlers must read the
        /// results back through ChooseValue or the getChooseValue methods.
        /// </summary>
        public delegate void ButtonOkClickEventHandler();
        /// <summary>
        /// Backing multicast delegate for ButtonOK. It stays null until a handler is added.
        /// </summary>
        private ButtonOkClickEventHandler mButtonOK = null;
        /// <summary>
        /// Key used to look up the filter configuration in both initFilterItem10 and
        /// initFilterItem20. Load fills it from the host form's Name when it is still empty.
        /// </summary>
        private string mfrmName;
        /// <summary>
        /// Holds the first table returned by getFilterPara on the row-based path, and is exposed
        /// through dtFilterPara.
        /// </summary>
        private DataTable mdtFilterPara;
        /// <summary>
        /// Indexed values read by ReadConstant.
        /// </summary>
        private List<string> _constant = new List<string>();
        /// <summary>
        /// Result list that toolButton2Type1_Click clears and refills in place, and that
        /// btnOK_Click replaces with a new list.
        /// </summary>
        private List<string> mChooseValue = new List<string>();
        /// <summary>
        /// Store for tables handed in through SetDataTable and read back by name through
        /// GetDataTable.
        /// </summary>
        private DataSet dts = new DataSet();
        /// <summary>
        /// "10" selects initFilterItem10; any other value selects initFilterItem20.
        /// </summary>
        private string _VersionString = "10";

        public FilterPanel()
        {
            InitializeComponent();
        }

        
        public List<string> constant
        {
            get { return _constant; }
            set { _constant = value; }
        }
        
        /// <summary>
        /// Custom accessors combine handlers into mButtonOK and remove them from it, so every
        /// subscriber is called when the panel raises the event.
        /// </summary>
        public event ButtonOkClickEventHandler ButtonOK
        {
            add
            {
                mButtonOK = (ButtonOkClickEventHandler)System.Delegate.Combine(mButtonOK, value);
            }
            remove
            {
                mButtonOK = (ButtonOkClickEventHandler)System.Delegate.Remove(mButtonOK, value);
            }
        }

        
        public string frmName
        {
            get { return mfrmName; }
            set { mfrmName = value; }
        }
        
        public List<string> ChooseValue
        {
            get { return mChooseValue; }
            set { mChooseValue = value; }
        }
        
        public DataTable dtFilterPara
        {
            get { return mdtFilterPara; }
            set { mdtFilterPara = value; }
        }

        /// <summary>
        /// nIndex is a position in tableLayoutPanel1.Controls, which is the order the boxes were
        /// added in. An index past the end throws, and a child that is not a UserControlBox fails
        /// the cast.
        /// </summary>
        public string ReadTextValue(int nIndex)
        {
            UserControlBox tB = (UserControlBox)tableLayoutPanel1.Controls[nIndex];
            return tB.getValue();
        }

        /// <summary>
        /// Uses the same positional addressing as ReadTextValue; the box itself decides what
        /// clearing means.
        /// </summary>
        public void ClearChooseValue(int nIndex)
        {
            UserControlBox tB = (UserControlBox)tableLayoutPanel1.Controls[nIndex];
            tB.ClearValue();
        }

        /// <summary>
        /// Uses the same positional addressing as ReadTextValue. Disabling a box here does not
        /// remove its value from the results of getChooseValue.
        /// </summary>
        public void SetEnabled(int nIndex,Boolean tEnabled)
        {
            UserControlBox tB = (UserControlBox)tableLayoutPanel1.Controls[nIndex];
            tB.Enabled = tEnabled;
        }

        /// <summary>
        /// Adds the table to the internal DataSet. DataSet rejects a table whose name is already
        /// present and a table that already belongs to another DataSet.
        /// </summary>
        public void SetDataTable(DataTable dt)
        {
            dts.Tables.Add(dt);
        }

        /// <summary>
        /// Finds the first table whose name matches exactly, using case-sensitive ordinal
        /// comparison, and returns a copy so callers cannot change the stored table. Returns null
        /// when no name matches.
        /// </summary>
        public DataTable GetDataTable(string tTableName)
        {
            for (int i = 0; i < dts.Tables.Count; i++)
            {
                if (dts.Tables[i].TableName == tTableName)
                    return dts.Tables[i].Copy();
            }
            return null;
        }

        public string VersionString
        {
            get { return _VersionString; }
            set { _VersionString = value; }
        }

        /// <summary>
        /// Sets frmName first, so that the lazy build inside the overload without arguments loads
        /// this form's configuration.
        /// </summary>
        public List<string> getChooseValue(string tFormName)
        {
            frmName = tFormName;
            return getChooseValue();
        }

        /// <summary>
        /// If no boxes exist yet (for example, before Load has run), builds them here. Returns one
        /// string per box in Controls order, passing each box's value through unchanged, so a date
        /// range stays as a single "start,end" string.
        /// </summary>
        public List<string> getChooseValue()
        {
            if (tableLayoutPanel1.Controls.Count == 0)
                initFilterItem();

            List<string> tText = new List<string>();
            for (int i = 0; i < tableLayoutPanel1.Controls.Count; i++)
            {
                // Plain Panel children are skipped. Every other child is cast to UserControlBox,
                // so only boxes derived from it may be placed in tableLayoutPanel1.
                if (tableLayoutPanel1.Controls[i].GetType() != typeof(Panel))
                {
                    tText.Add(((UserControlBox)tableLayoutPanel1.Controls[i]).getValue());
                }
            }

            return tText;
        }

        /// <summary>
        /// Lets getChooseValue20 and getInitValue20 marshal themselves onto the UI thread through
        /// Control.Invoke.
        /// </summary>
        protected delegate SeekCondition GetValueDelegate();
        /// <summary>
        /// Sets frmName on the calling thread before the overload marshals to the UI thread, so the
        /// lazy build uses this form name.
        /// </summary>
        public SeekCondition getChooseValue20(string tFormName)
        {
            frmName = tFormName;
            return getChooseValue20();
        }

        public SeekCondition getChooseValue20()
        {
            // When called from a worker thread, runs this same method synchronously on the
            // control's thread and returns its result, because the child boxes may only be read on
            // the thread that created them.
            if (InvokeRequired)
            {
                return (SeekCondition)Invoke(new GetValueDelegate(getChooseValue20));
            }
            
            if (tableLayoutPanel1.Controls.Count == 0)
                initFilterItem();

            SeekCondition tText = new SeekCondition();
            // "NON" stays the group field unless a checked GP box overrides it.
            tText.Groupfield = "NON";
            for (int i = 0; i < tableLayoutPanel1.Controls.Count; i++)
            {
                if (tableLayoutPanel1.Controls[i].GetType() != typeof(Panel))
                {
                    SeekConditionParament tp = null;
                    // Only boxes whose Check is set add conditions. An unchecked box contributes
                    // nothing, even if it holds a value.
                    if (((UserControlBox)tableLayoutPanel1.Controls[i]).Check)
                    {
                        string str = ((UserControlBox)tableLayoutPanel1.Controls[i]).getValue();
                        string[] str1;
                        string[] str2;
                        string[] str3;
                        switch (((UserControlBox)tableLayoutPanel1.Controls[i]).Type)
                        {
                            // A D box's value must contain a comma. For example, "start,end"
                            // yields FieldName >= start and FieldName < end, with the end bound
                            // excluded. A value with no comma throws when str1[1] is read.
                            case "D":
                                str1 = str.Split(new char[] { ',' });
                                tp = new SeekConditionParament();
                                tp.Value = str1[0];
                                tp.Fieldname = ((UserControlBox)tableLayoutPanel1.Controls[i]).FieldName;
                                tp.Mark = ">=";
                                tText.Condlist.Add(tp);

                                tp = new SeekConditionParament();
                                tp.Value = str1[1];
                                tp.Fieldname = ((UserControlBox)tableLayoutPanel1.Controls[i]).FieldName;
                                tp.Mark = "<";
                                tText.Condlist.Add(tp);
                                break;
                            // DT keeps the end bound inclusive (<=), unlike D, whose upper bound
                            // uses <.
                            case "DT":
                                str2 = str.Split(new char[] { ',' });
                                tp = new SeekConditionParament();
                                tp.Value = str2[0];
                                tp.Fieldname = ((UserControlBox)tableLayoutPanel1.Controls[i]).FieldName;
                                tp.Mark = ">=";
                                tText.Condlist.Add(tp);

                                tp = new SeekConditionParament();
                                tp.Value = str2[1];
                                tp.Fieldname = ((UserControlBox)tableLayoutPanel1.Controls[i]).FieldName;
                                tp.Mark = "<=";
                                tText.Condlist.Add(tp);
                                break;
                            // Year-month ranges use the same "start,end" split as DT, with both
                            // bounds inclusive.
                            case "DYM":
                                str3 = str.Split(new char[] { ',' });
                                tp = new SeekConditionParament();
                                tp.Value = str3[0];
                                tp.Fieldname = ((UserControlBox)tableLayoutPanel1.Controls[i]).FieldName;
                                tp.Mark = ">=";
                                tText.Condlist.Add(tp);

                                tp = new SeekConditionParament();
                                tp.Value = str3[1];
                                tp.Fieldname = ((UserControlBox)tableLayoutPanel1.Controls[i]).FieldName;
                                tp.Mark = "<=";
                                tText.Condlist.Add(tp);
                                break;
                            // GP adds no condition. It sets the group field to the box's value and
                            // copies the items selected in the GPbox, so the child must really be
                            // a GPbox.
                            case "GP":
                                tText.Groupfield = str;
                                tText.GpfieldItems = ((GPbox)tableLayoutPanel1.Controls[i]).SelectGpfieldItems;
                                break;
                            // Any other type becomes one condition that uses the box's own Mark as
                            // the operator.
                            default:
                                tp = new SeekConditionParament();
                                tp.Value = str;
                                tp.Fieldname = ((UserControlBox)tableLayoutPanel1.Controls[i]).FieldName;
                                tp.Mark = ((UserControlBox)tableLayoutPanel1.Controls[i]).Mark;
                                tText.Condlist.Add(tp);
                                break;
                        }
                    }
                }
            }
            return tText;
        }

        /// <summary>
        /// Produces the conditions the boxes would start with, straight from configuration and the
        /// current clock, without building or reading any controls. Unlike getChooseValue20, it
        /// returns null when frmName has no configuration.
        /// </summary>
        public SeekCondition getInitValue20()
        {
            if (InvokeRequired)
            {
                return (SeekCondition)Invoke(new GetValueDelegate(getInitValue20));
            }
            SeekCondition tText = new SeekCondition();
            SeekConditionParament tp = null;
            tText.Groupfield = "NON";

            FormFilter tFilter = FilterSetting.GetFormFilter(frmName);
            if (tFilter == null)
                return null;

            // Mirrors initFilterItem20, where only the first D or DT item starts checked. Once one
            // date range has been emitted, every later D or DT item is skipped by continue.
            Boolean tB = true;
            foreach (FilterItem r in tFilter.LstItem)
            {
                switch (r.ItemType)
                {
                    case "D":
                        if (!tB)
                            continue;

                        tB = false;
                        // "month" gives a range from one month ago to today. "today" gives today
                        // to today. Any other DefaultValue is read as a signed day offset, so "-7"
                        // gives seven days before today up to today. A non-numeric value, or one
                        // outside the Int16 range, throws.
                        switch (r.DefaultValue.ToLower())
                        {
                            case "month":
                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                // An empty configured Mark falls back to >= for the lower bound.
                                // The "month" upper bound is always <=, while the other two
                                // branches use the configured Mark for the upper bound too when it
                                // is set.
                                tp.Mark = r.Mark == "" ? ">=" : r.Mark;
                                tp.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");

                                tText.Condlist.Add(tp);

                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = "<=";
                                tp.Value = DateTime.Now.ToString("yyyy-MM-dd");

                                tText.Condlist.Add(tp);

                                break;
                            case "today":
                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = r.Mark == "" ? ">=" : r.Mark;
                                tp.Value = DateTime.Now.ToString("yyyy-MM-dd");

                                tText.Condlist.Add(tp);

                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = r.Mark == "" ? "<=" : r.Mark;
                                tp.Value = DateTime.Now.ToString("yyyy-MM-dd");

                                tText.Condlist.Add(tp);
                                break;
                            default:
                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = r.Mark == "" ? ">=" : r.Mark;
                                tp.Value = DateTime.Now.AddDays(Convert.ToInt16(r.DefaultValue)).ToString("yyyy-MM-dd");

                                tText.Condlist.Add(tp);

                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = r.Mark == "" ? "<=" : r.Mark;
                                tp.Value = DateTime.Now.ToString("yyyy-MM-dd");

                                tText.Condlist.Add(tp);
                                break;
                        }
                        break;
                    // DL and DTL each yield a single lower bound one month back, formatted as a
                    // date without time for both types.
                    case "DL":
                        tp = new SeekConditionParament();
                        tp.Fieldname = r.FieldName;
                        tp.Mark = r.Mark == "" ? ">=" : r.Mark;
                        tp.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");

                        tText.Condlist.Add(tp);
                        break;
                    case "DTL":
                        tp = new SeekConditionParament();
                        tp.Fieldname = r.FieldName;
                        tp.Mark = r.Mark == "" ? ">=" : r.Mark;
                        tp.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd");

                        tText.Condlist.Add(tp);
                        break;
                    // Same day rules as D, but formatted with hours, minutes and seconds, and with
                    // the upper bound fixed at <= in "month" and "today".
                    case "DT":
                        if (!tB)
                            continue;

                        tB = false;
                        switch (r.DefaultValue.ToLower())
                        {
                            case "month":
                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = r.Mark == "" ? ">=" : r.Mark;
                                tp.Value = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss");

                                tText.Condlist.Add(tp);

                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = "<=";
                                tp.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                                tText.Condlist.Add(tp);

                                break;
                            case "today":
                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = r.Mark == "" ? ">=" : r.Mark;
                                tp.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                                tText.Condlist.Add(tp);

                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = "<=";
                                tp.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                                tText.Condlist.Add(tp);
                                break;
                            default:
                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = r.Mark == "" ? ">=" : r.Mark;
                                tp.Value = DateTime.Now.AddDays(Convert.ToInt16(r.DefaultValue)).ToString("yyyy-MM-dd HH:mm:ss");

                                tText.Condlist.Add(tp);

                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = r.Mark == "" ? "<=" : r.Mark;
                                tp.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                                tText.Condlist.Add(tp);
                                break;
                        }
                        break;
                    // DYM is not limited by the first-date-range flag. "year" goes back one year.
                    // Otherwise DefaultValue is negated and taken as months, so "3" means three
                    // months back up to the current month.
                    case "DYM":
                        switch (r.DefaultValue.ToLower())
                        {
                            case "year":
                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = (r.Mark == "" ? ">=" : r.Mark);
                                tp.Value = DateTime.Now.AddYears(-1).ToString("yyyy-MM");
                                tText.Condlist.Add(tp);

                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = (r.Mark == "" ? "<=" : r.Mark);
                                tp.Value = DateTime.Now.ToString("yyyy-MM");
                                tText.Condlist.Add(tp);
                                break;
                            default:
                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = (r.Mark == "" ? ">=" : r.Mark);
                                tp.Value = DateTime.Now.AddMonths(-Convert.ToInt16(r.DefaultValue)).ToString("yyyy-MM");
                                tText.Condlist.Add(tp);

                                tp = new SeekConditionParament();
                                tp.Fieldname = r.FieldName;
                                tp.Mark = (r.Mark == "" ? "<=" : r.Mark);
                                tp.Value = DateTime.Now.ToString("yyyy-MM");
                                tText.Condlist.Add(tp);
                                break;
                        }
                        break;
                    // T, TT and N pass DefaultValue through unchanged, with >= as the operator
                    // when no Mark is configured.
                    case "T":
                        tp = new SeekConditionParament();
                        tp.Fieldname = r.FieldName;
                        tp.Mark = r.Mark == "" ? ">=" : r.Mark;
                        tp.Value = r.DefaultValue;

                        tText.Condlist.Add(tp);
                        break;
                    case "TT":
                        tp = new SeekConditionParament();
                        tp.Fieldname = r.FieldName;
                        tp.Mark = r.Mark == "" ? ">=" : r.Mark;
                        tp.Value = r.DefaultValue;

                        tText.Condlist.Add(tp);
                        break;
                    // TD values are reshaped by getTDInitValue, which quotes them when the Mark is
                    // "in".
                    case "TD":
                        tp = new SeekConditionParament();
                        tp.Fieldname = r.FieldName;
                        tp.Mark = r.Mark == "" ? ">=" : r.Mark;
                        tp.Value = getTDInitValue(r.Mark, r.DefaultValue);

                        tText.Condlist.Add(tp);
                        break;
                    case "N":
                        tp = new SeekConditionParament();
                        tp.Fieldname = r.FieldName;
                        tp.Mark = r.Mark == "" ? ">=" : r.Mark;
                        tp.Value = r.DefaultValue;

                        tText.Condlist.Add(tp);
                        break;
                    // Only the group field is set here. No GpfieldItems are filled, unlike in
                    // getChooseValue20.
                    case "GP":
                        tText.Groupfield = r.DefaultValue;
                        break;
                }
            }
            return tText;
        } 

        /// <summary>
        /// Returns "" for an empty default. For an "in" mark (case and surrounding spaces ignored),
        /// splits on '+' and quotes each part, so "A+B" becomes "'A','B'". Any other mark returns
        /// the default unchanged.
        /// </summary>
        private string getTDInitValue(string Mark, string mDefaultValue)
        {
            if (mDefaultValue == "")
                return "";
            if (Mark.ToLower().Trim() == "in")
            {
                string tStr = "";

                string[] tS = mDefaultValue.Split(new char[] { '+' });
                foreach (string str in tS)
                {
                    tStr = tStr + (tStr == "" ? "" : ",") + "'" + str + "'";
                }

                return tStr;
            }
            else
            {
                return mDefaultValue;
            }
        }

        /// <summary>
        /// An index past the end shows a message box and returns "" rather than throwing. A
        /// negative index is not caught by this check.
        /// </summary>
        public string ReadConstant(int nIndex)
        {
            if (nIndex >= _constant.Count)
            {
                MessageBox.Show("无此编号[" + nIndex.ToString() + "]常量");
                return "";
            }

            return _constant[nIndex];
        }

        /// <summary>
        /// Both builders append to tableLayoutPanel1 without clearing it first. The Controls.Count
        /// == 0 checks in the getters are what keep a second build from running.
        /// </summary>
        private void initFilterItem()
        {
            if (_VersionString == "10")
            {
                initFilterItem10();
            }
            else
            {
                initFilterItem20();
            }
        }

        /// <summary>
        /// Row-based path. It returns quietly, adding no boxes, if there is no web accessor, if
        /// getFilterPara reports failure, or if the first table is null.
        /// </summary>
        private void initFilterItem10()
        {
            if (Pubvar.accWeb == null)
                return;
            DataSet tDs = new DataSet();
            if (!Pubvar.accWeb.getFilterPara(frmName, ref tDs))
                return;
            mdtFilterPara = tDs.Tables[0];
            if (mdtFilterPara == null)
                return;

            // nTop is the running sum of box heights, so boxes stack downward from the top. Three
            // boxes of height 30 land at 0, 30 and 60.
            int nIndex = 0;
            int nTop = 0;
            foreach (DataRow r in mdtFilterPara.Rows)
            {
                // The Type column picks the box class. A row with any other type adds no box, so
                // positions in Controls shift relative to the row order.
                switch (r["Type"].ToString())
                {
                    case "D":
                        Dbox tD = new Dbox();
                        tD.Name = r["ChooseBoxName"].ToString();
                        switch (r["DefaultValue"].ToString().ToLower())
                        {
                            case "month":
                                tD.setValue(r["Title"].ToString(), DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                break;
                            case "today":
                                tD.setValue(r["Title"].ToString(), DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                break;
                            default:
                                // As in getInitValue20, a DefaultValue other than "month" or
                                // "today" is parsed as a signed day offset.
                                tD.setValue(r["Title"].ToString(), DateTime.Now.AddDays(Convert.ToInt16(r["DefaultValue"])).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                break;
                        }
                        // On this path Index comes from the ShowIndex column, not from the row
                        // position.
                        tD.Index = Convert.ToInt16(r["ShowIndex"]);
                        tD.Enabled = Convert.ToBoolean(r["DefaultEnabled"]);
                        tD.Top = nTop;
                        tD.Left = 5;
                        nTop += tD.Height;
                        tableLayoutPanel1.Controls.Add(tD);
                        break;
                    case "DL":
                        DLbox tDL = new DLbox();
                        tDL.Name = r["ChooseBoxName"].ToString();
                        tDL.setValue(r["Title"].ToString(), DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"));
                        tDL.Index = Convert.ToInt16(r["ShowIndex"]);
                        tDL.Enabled = Convert.ToBoolean(r["DefaultEnabled"]);
                        tDL.Top = nTop;
                        tDL.Left = 5;
                        nTop += tDL.Height;
                        tableLayoutPanel1.Controls.Add(tDL);
                        break;
                    case "DTL":
                        DTLbox tDTL = new DTLbox();
                        tDTL.Name = r["ChooseBoxName"].ToString();
                        tDTL.setValue(r["Title"].ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        tDTL.Index = Convert.ToInt16(r["ShowIndex"]);
                        tDTL.Enabled = Convert.ToBoolean(r["DefaultEnabled"]);
                        tDTL.Top = nTop;
                        tDTL.Left = 5;
                        nTop += tDTL.Height;
                        tableLayoutPanel1.Controls.Add(tDTL);
                        break;
                    case "DT":
                        DTbox tDT = new DTbox();
                        tDT.Name = r["ChooseBoxName"].ToString();
                        switch (r["DefaultValue"].ToString().ToLower())
                        {
                            case "month":
                                tDT.setValue(r["Title"].ToString(), DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                break;
                            case "today":
                                tDT.setValue(r["Title"].ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                break;
                            default:
                                tDT.setValue(r["Title"].ToString(), DateTime.Now.AddDays(Convert.ToInt16(r["DefaultValue"])).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                break;
                        }
                        tDT.Index = Convert.ToInt16(r["ShowIndex"]);
                        tDT.Enabled = Convert.ToBoolean(r["DefaultEnabled"]);
                        tDT.Top = nTop;
                        tDT.Left = 5;
                        nTop += tDT.Height;
                        tableLayoutPanel1.Controls.Add(tDT);
                        break;
                    case "T":
                        // Tbox receives this panel and the comma-separated index lists, which are
                        // split into string arrays. ChooseValueIndex and ChooseTextIndex must
                        // parse as Int16.
                        Tbox tT = new Tbox(this);
                        tT.Name = r["ChooseBoxName"].ToString();
                        tT.setValue(r["Title"].ToString(), r["DefaultValue"].ToString(), r["ChooseBoxName"].ToString());
                        tT.Index = Convert.ToInt16(r["ShowIndex"]);
                        tT.FilterIndex = r["FilterIndex"].ToString().Split(new char[] { ',' });
                        tT.ClearIndex = r["ClearIndex"].ToString().Split(new char[] { ',' });
                        tT.Enabled = Convert.ToBoolean(r["DefaultEnabled"]);
                        tT.EnabledIndex = r["EnabledIndex"].ToString().Split(new char[] { ',' });
                        tT.GridTitle = r["GridTitle"].ToString();
                        tT.ChooseValueIndex = Convert.ToInt16(r["ChooseValueIndex"]);
                        tT.ChooseTextIndex = Convert.ToInt16(r["ChooseTextIndex"]);
                        tT.frmName = frmName;
                        tT.Top = nTop;
                        tT.Left = 5;
                        nTop += tT.Height;
                        tableLayoutPanel1.Controls.Add(tT);
                        break;
                    case "TT":
                        TTbox tTT = new TTbox();
                        tTT.Name = r["ChooseBoxName"].ToString();
                        tTT.setValue(r["Title"].ToString(), r["DefaultValue"].ToString());
                        tTT.Index = Convert.ToInt16(r["ShowIndex"]);
                        tTT.Enabled = Convert.ToBoolean(r["DefaultEnabled"]);
                        tTT.Top = nTop;
                        tTT.Left = 5;
                        nTop += tTT.Height;
                        tableLayoutPanel1.Controls.Add(tTT);
                        break;
                    case "TD":
                        TDbox tTD = new TDbox();
                        tTD.Name = r["ChooseBoxName"].ToString();
                        tTD.setValue(r["Title"].ToString(), r["DefaultValue"].ToString());
                        tTD.Index = Convert.ToInt16(r["ShowIndex"]);
                        tTD.Enabled = Convert.ToBoolean(r["DefaultEnabled"]);
                        tTD.Top = nTop;
                        tTD.Left = 5;
                        nTop += tTD.Height;
                        tableLayoutPanel1.Controls.Add(tTD);
                        break;
                    case "N":
                        Nbox tN = new Nbox();
                        tN.Name = r["ChooseBoxName"].ToString();
                        tN.setValue(r["Title"].ToString(), r["DefaultValue"].ToString());
                        tN.Index = Convert.ToInt16(r["ShowIndex"]);
                        tN.Enabled = Convert.ToBoolean(r["DefaultEnabled"]);
                        tN.Top = nTop;
                        tN.Left = 5;
                        nTop += tN.Height;
                        tableLayoutPanel1.Controls.Add(tN);
                        break;
                }
                nIndex++;
            }
        }

        /// <summary>
        /// Configuration-based path. Each box's Index is its position in LstItem. That equals its
        /// position in Controls only when no earlier item was a GP item or an unknown type, because
        /// those items add no box in this loop but still advance nIndex.
        /// </summary>
        private void initFilterItem20()
        {
            FormFilter tFilter = FilterSetting.GetFormFilter(frmName);
            if (tFilter == null)
                return;

            int nIndex = 0;
            int nTop = 0;
            // Only the first D or DT box is created with Check set. Every later date box starts
            // unchecked, so by default getChooseValue20 emits a single date range.
            Boolean tB=true;
            foreach (FilterItem r in tFilter.LstItem)
            {
                switch (r.ItemType)
                {
                    case "D":
                        Dbox20 tD = new Dbox20();
                        tD.Name = r.ChooseBoxName;
                        tD.Check = tB;
                        tB = false;
                        switch (r.DefaultValue.ToLower())
                        {
                            case "month":
                                tD.setValue(r.Title, DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                break;
                            case "today":
                                tD.setValue(r.Title, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                break;
                            default:
                                tD.setValue(r.Title, DateTime.Now.AddDays(Convert.ToInt16(r.DefaultValue)).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                                break;
                        }
                        tD.Index = nIndex;
                        tD.Enabled = Convert.ToBoolean(r.DefaultEnabled);
                        tD.FieldName = r.FieldName;
                        tD.Mark = r.Mark;
                        tD.Top = nTop;
                        tD.Left = 5;
                        nTop += tD.Height;
                        tableLayoutPanel1.Controls.Add(tD);
                        break;
                    case "DL":
                        DLbox tDL = new DLbox();
                        tDL.Name = r.ChooseBoxName;
                        tDL.setValue(r.Title, DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"));
                        tDL.Index = nIndex;
                        tDL.Enabled = Convert.ToBoolean(r.DefaultEnabled);
                        tDL.FieldName = r.FieldName;
                        tDL.Mark = r.Mark;
                        tDL.Top = nTop;
                        tDL.Left = 5;
                        nTop += tDL.Height;
                        tableLayoutPanel1.Controls.Add(tDL);
                        break;
                    case "DTL":
                        DTLbox tDTL = new DTLbox();
                        tDTL.Name = r.ChooseBoxName;
                        tDTL.setValue(r.Title, DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"));
                        tDTL.Index = nIndex;
                        tDTL.Enabled = Convert.ToBoolean(r.DefaultEnabled);
                        tDTL.FieldName = r.FieldName;
                        tDTL.Mark = r.Mark;
                        tDTL.Top = nTop;
                        tDTL.Left = 5;
                        nTop += tDTL.Height;
                        tableLayoutPanel1.Controls.Add(tDTL);
                        break;
                    case "DT":
                        DTbox20 tDT = new DTbox20();
                        tDT.Name = r.ChooseBoxName;
                        tDT.Check = tB;
                        tB = false;
                        switch (r.DefaultValue.ToLower())
                        {
                            case "month":
                                tDT.setValue(r.Title, DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                break;
                            case "today":
                                tDT.setValue(r.Title, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                break;
                            default:
                                tDT.setValue(r.Title, DateTime.Now.AddDays(Convert.ToInt16(r.DefaultValue)).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                break;
                        }
                        tDT.Index = nIndex;
                        tDT.Enabled = Convert.ToBoolean(r.DefaultEnabled);
                        tDT.FieldName = r.FieldName;
                        tDT.Mark = r.Mark;
                        tDT.Top = nTop;
                        tDT.Left = 5;
                        nTop += tDT.Height;
                        tableLayoutPanel1.Controls.Add(tDT);
                        break;
                    case "DYM":
                        DYMbox tDYM = new DYMbox();
                        tDYM.Name = r.ChooseBoxName;
                        switch (r.DefaultValue.ToLower())
                        {
                            case "year":
                                tDYM.setValue(r.Title, DateTime.Now.AddYears(-1).ToString("yyyy-MM"), DateTime.Now.ToString("yyyy-MM"));
                                break;
                            default:
                                // The DYM default is negated and taken as months, matching
                                // getInitValue20.
                                tDYM.setValue(r.Title, DateTime.Now.AddMonths(-Convert.ToInt16(r.DefaultValue)).ToString("yyyy-MM"), DateTime.Now.ToString("yyyy-MM"));
                                break;
                        }
                        tDYM.Index = nIndex;
                        tDYM.Enabled = Convert.ToBoolean(r.DefaultEnabled);
                        tDYM.FieldName = r.FieldName;
                        tDYM.Mark = r.Mark;
                        tDYM.Top = nTop;
                        tDYM.Left = 5;
                        nTop += tDYM.Height;
                        tableLayoutPanel1.Controls.Add(tDYM);
                        break;
                    case "T":
                        // Tbox20 gets a reference to this panel. FilterIndex, ClearIndex and
                        // EnabledIndex are trimmed before splitting on commas, and each becomes an
                        // array of index strings.
                        Tbox20 tT = new Tbox20(this);
                        tT.Name = r.ChooseBoxName;
                        tT.setValue(r.Title, r.DefaultValue, r.ChooseBoxName);
                        tT.Index = nIndex;
                        tT.FilterIndex = r.FilterIndex.Trim().Split(new char[] { ',' });
                        tT.ClearIndex = r.ClearIndex.Trim().Split(new char[] { ',' });
                        tT.Enabled = Convert.ToBoolean(r.DefaultEnabled);
                        tT.FieldName = r.FieldName;
                        tT.Mark = r.Mark;
                        tT.EnabledIndex = r.EnabledIndex.Trim().Split(new char[] { ',' });
                        tT.GridTitle = r.GridTitle;
                        tT.ChooseValueIndex = Convert.ToInt16(r.ChooseValueIndex);
                        tT.ChooseTextIndex = Convert.ToInt16(r.ChooseTextIndex);
                        tT.frmName = frmName;
                        tT.Top = nTop;
                        tT.Left =5;
                        nTop += tT.Height;
                        tableLayoutPanel1.Controls.Add(tT);
                        break;
                    case "TT":
                        TTbox tTT = new TTbox();
                        tTT.Name = r.ChooseBoxName;
                        tTT.setValue(r.Title, r.DefaultValue);
                        tTT.Index = nIndex;
                        tTT.Enabled = Convert.ToBoolean(r.DefaultEnabled);
                        tTT.FieldName = r.FieldName;
                        tTT.frmName = frmName;
                        tTT.Mark = r.Mark;
                        tTT.Top = nTop;
                        tTT.Left = 5;
                        nTop += tTT.Height;
                        tableLayoutPanel1.Controls.Add(tTT);
                        break;
                    case "TD":
                        // The TD box also gets this panel. setValue is called after FieldName,
                        // frmName, ClearIndex, the two column indexes and Mark are assigned, so
                        // all of them are already in place when it runs.
                        TDbox20 tTD = new TDbox20(this);
                        tTD.Name = r.ChooseBoxName;
                        tTD.Index = nIndex;
                        tTD.Enabled = Convert.ToBoolean(r.DefaultEnabled);
                        tTD.FieldName = r.FieldName;
                        tTD.frmName = frmName;
                        tTD.ClearIndex = r.ClearIndex.Trim().Split(new char[] { ',' });
                        tTD.ChooseValueIndex = Convert.ToInt16(r.ChooseValueIndex);
                        tTD.ChooseTextIndex = Convert.ToInt16(r.ChooseTextIndex);
                        tTD.Mark = r.Mark;
                        tTD.Top = nTop;
                        tTD.setValue(r.Title, r.GridTitle, r.DefaultValue.Trim());
                        tTD.Left = 5;
                        nTop += tTD.Height;
                        tableLayoutPanel1.Controls.Add(tTD);
                        break;
                    case "N":
                        Nbox tN = new Nbox();
                        tN.Name = r.ChooseBoxName;
                        tN.setValue(r.Title, r.DefaultValue);
                        tN.Index = nIndex;
                        tN.Enabled = Convert.ToBoolean(r.DefaultEnabled);
                        tN.FieldName = r.FieldName;
                        tN.Mark = r.Mark;
                        tN.Top = nTop;
                        tN.Left = 5;
                        nTop += tN.Height;
                        tableLayoutPanel1.Controls.Add(tN);
                        break;
                }
                nIndex++;
            }

            // Second pass. Only the first GP item gets a box, because of the break, and it is
            // placed below every other box with Index equal to the total number of items.
            foreach (FilterItem r in tFilter.LstItem)
            {
                if (r.ItemType.Equals("GP"))
                {
                    GPbox tGP = new GPbox();
                    tGP.Name = r.ChooseBoxName;
                    tGP.setValue(r.Title, r.FieldName, r.DefaultValue);
                    tGP.Index = nIndex;
                    tGP.Enabled = Convert.ToBoolean(r.DefaultEnabled);
                    tGP.FieldName = r.FieldName;
                    tGP.Mark = r.Mark;
                    tGP.Top = nTop;
                    tGP.Left = 5;
                    nTop += tGP.Height;
                    tableLayoutPanel1.Controls.Add(tGP);
                    break;   
                }
            }
        }

        /// <summary>
        /// If frmName was not set by the caller, the host form's Name is used. The build runs only
        /// when a name is available.
        /// </summary>
        private void FilterPanel_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(frmName))
            {
                frmName = FindForm().Name;
            }

            if (frmName != null)
            {
                initFilterItem();
            }
        }

        /// <summary>
        /// Stores the unsplit list from getChooseValue, then notifies subscribers.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            mChooseValue = getChooseValue();
            if (mButtonOK != null)
                mButtonOK();
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Starts a drag. The click point is recorded relative to the control that received the
        /// press.
        /// </summary>
        private void FilterPanel_MouseDown(object sender, MouseEventArgs e)
        {
            mX1 = e.X;
            mY1 = e.Y;
            mMove = true;
        }

        /// <summary>
        /// Shifts the panel by how far the pointer moved from the recorded point. A press at X = 10
        /// followed by a move to X = 14 increases Left by 4. After the move the pointer sits at X =
        /// 10 again relative to the control, so the grabbed spot follows the cursor.
        /// </summary>
        private void FilterPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (!mMove)
                return;
            this.Left = this.Left - (mX1 - e.X);
            this.Top = this.Top - (mY1 - e.Y);
        }

        private void FilterPanel_MouseUp(object sender, MouseEventArgs e)
        {
            mMove = false;
        }

        /// <summary>
        /// Rebuilds mChooseValue in place, then raises ButtonOK. DT and D values are split into two
        /// entries each, start then end, and each other box adds one. A D or DT value with no comma
        /// throws.
        /// </summary>
        private void toolButton2Type1_Click(object sender, EventArgs e)
        {
            // Clear empties the list object itself, so a caller still holding the list obtained
            // from ChooseValue sees the new contents.
            mChooseValue.Clear();
            for (int i = 0; i < tableLayoutPanel1.Controls.Count; i++)
            {
                if (tableLayoutPanel1.Controls[i].GetType() != typeof(Panel))
                {
                    switch (((UserControlBox)tableLayoutPanel1.Controls[i]).Type)
                    {
                        case "DT":
                            string[] str1 = ((UserControlBox)tableLayoutPanel1.Controls[i]).getValue().Split(new char[] { ','});
                            mChooseValue.Add(str1[0]);
                            mChooseValue.Add(str1[1]);
                            break;
                        case "D":
                            string[] str2 = ((UserControlBox)tableLayoutPanel1.Controls[i]).getValue().Split(new char[] { ',' });
                            mChooseValue.Add(str2[0]);
                            mChooseValue.Add(str2[1]);
                            break;
                        default:
                            mChooseValue.Add(((UserControlBox)tableLayoutPanel1.Controls[i]).getValue());
                            break;
                    }
                }
            }
            
            if (mButtonOK != null)
                mButtonOK();
        }

        /// <summary>
        /// Hiding the panel keeps the boxes and their values, so showing it again restores the
        /// previous state.
        /// </summary>
        private void toolButton2Type2_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        /// <summary>
        /// The header strip and the footer strip forward their mouse events to the panel's own drag
        /// handlers. The mouse offsets come from the strip, but only their difference is used, so
        /// the drag stays consistent.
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
