/*
 * Loads one form's filter layout from a JSON file and deserializes it with Json.NET into a
 * FormFilter holding a list of FilterItem. A missing file gives null rather than an error, so
 * callers must check for it. Fields absent from the JSON keep the defaults set here, such as -1
 * indexes and DefaultEnabled true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace CCS2012.FilterFile
{
    /// <summary>
    /// 窗体的筛选设置, 每个窗体一个文件: 程序目录下 FilterFile\窗体名.json
    /// </summary>
    public class FilterSetting
    {
        public static FormFilter GetFormFilter(string tFormName)
        {
            // For example, the form name frmDemo gives the path <base
            // directory>\FilterFile\frmDemo.json.
            string tFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FilterFile", tFormName + ".json");
            if (!File.Exists(tFile))
                return null;
            // Malformed JSON makes DeserializeObject throw, and the exception is not caught here.
            return JsonConvert.DeserializeObject<FormFilter>(File.ReadAllText(tFile));
        }
    }

    public class FormFilter
    {
        public List<FilterItem> LstItem = new List<FilterItem>();
    }

    public class FilterItem
    {
        public string Title = "";
        public string ItemType = "";
        public string ChooseBoxName = "";
        public string FieldName = "";
        public string Mark = "";
        public string DefaultValue = "";
        public bool DefaultEnabled = true;
        public string FilterIndex = "";
        public string ClearIndex = "";
        public string EnabledIndex = "";
        public string GridTitle = "";
        public int ChooseValueIndex = -1;
        public int ChooseTextIndex = -1;
    }
}
