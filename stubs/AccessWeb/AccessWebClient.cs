// Stand-in for the AccessWeb client of the sales system's server, which can't be had here.
// It serves the choice lists and the version-10 filter-parameter tables from a DataSet XML file:
// each list is the table named like the choose item, each form's filter parameters the table named like the form.
using System.Data;

namespace AccessWeb
{
    public class AccessWebClient
    {
        private DataSet mData = new DataSet();

        public string ErrMsg = "";

        public AccessWebClient(string tDataFile)
        {
            mData.ReadXml(tDataFile);
        }

        public bool filterBoxPara(string chooseItem, string formName, string[] paras, ref DataSet tDs)
        {
            return getTable(chooseItem, ref tDs);
        }

        public bool getFilterPara(string formName, ref DataSet tDs)
        {
            return getTable(formName, ref tDs);
        }

        private bool getTable(string tName, ref DataSet tDs)
        {
            if (!mData.Tables.Contains(tName))
            {
                ErrMsg = "服务器上没有[" + tName + "]的数据";
                return false;
            }
            tDs = new DataSet();
            tDs.Tables.Add(mData.Tables[tName].Copy());
            return true;
        }
    }
}
