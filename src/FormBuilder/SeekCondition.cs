/*
 * Holds serializable search settings and turns their conditions into an SQL-style filter string.
 * SeekCondition keeps lists of conditions, constant strings and field/title pairs, plus a group
 * field and a mode, all as plain settable properties. Only getWhereStr contains logic: it reads
 * Condlist and joins each usable condition with " and ".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CCS2012{
     /// <summary>
     /// The [Serializable] attribute lets a BinaryFormatter-style serializer store the whole object
     /// graph, including the three lists, so every nested type carries the attribute too.
     /// </summary>
     [Serializable]
    public class SeekCondition
     {
         List<string> _constant = new List<string>();
         List<SeekConditionParament> condlist = new List<SeekConditionParament>();
         List<gpField> _gpfieldItems = new List<gpField>();
         string groupfield;
         string _Mode;
         public List<string> constant
         {
             set { _constant = value; }
             get { return _constant; }
         }
         public List<SeekConditionParament> Condlist
         {
             set { condlist = value; }
             get { return condlist; }
         }
         public List<gpField> GpfieldItems
         {
             set { _gpfieldItems = value; }
             get { return _gpfieldItems; }
         }
         public string Groupfield
         {
             set { groupfield = value; }
             get { return groupfield; }
         }
         public string Mode
         {
             set { _Mode = value; }
             get { return _Mode; }
         }
         /// <summary>
         /// Returns an empty string when no condition has a usable value, so callers must handle ""
         /// rather than a leading "where".
         /// </summary>
         public string getWhereStr()
         {
             string re = "";
             foreach (SeekConditionParament c in condlist)
             {
                 // Empty or null values, and the literal shown, mean the condition is left out,
                 // not matched against blank.
                 if(String.IsNullOrEmpty(c.Value) || c.Value.Equals("全部"))
                    continue;
                 // Mark is compared case-insensitively, so "IN" also counts, and it must be
                 // non-null because ToLower is called on it.
                 bool isIn = c.Mark.ToLower().Equals("in");
                 // Example: (Name, =, O'Hara) then (Id, in, 1,2) gives "Name = 'O''Hara' and Id in
                 // (1,2)"; quotes are doubled only outside "in".
                 re = re + (String.IsNullOrEmpty(re) ? "" : " and ") + c.Fieldname + " " + c.Mark + " " + (isIn ? "(" : "'") + (isIn ? c.Value : c.Value.Replace("'", "''")) + (isIn ? ")" : "'");
             }
             return re;
         }
     }
     /// <summary>
     /// One field, operator and value triple, read by getWhereStr in list order.
     /// </summary>
     [Serializable]
     public class SeekConditionParament
     {
         string _fieldname;
         string _mark;
         string _value;
         public string Fieldname
         {
             set {
                 _fieldname=value;
             }
             get {
                 return _fieldname;
             }
         }

         public string Mark
         {
             set
             {
                 _mark = value;
             }
             get
             {
                 return _mark;
             }
         }
         public string Value
         {
             set
             {
                 _value = value;
             }
             get
             {
                 return _value;
             }
         }
     }
    /// <summary>
    /// Pairs a field name with a display title, stored in GpfieldItems.
    /// </summary>
    [Serializable]
     public class gpField
     {
         string _fieldname;
         string _Title;
         public string Fieldname
         {
             set
             {
                 _fieldname = value;
             }
             get
             {
                 return _fieldname;
             }
         }

         public string Title
         {
             set
             {
                 _Title = value;
             }
             get
             {
                 return _Title;
             }
         }
     }
}
