/*
 * Stores objects in insertion order, each with an optional string key, in two parallel lists where
 * position i of one matches position i of the other. Lookups by index or key give null or an empty
 * string when nothing is found.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Resources;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraGrid.Views.BandedGrid;

using DrasaVex.CoreLib;
using DrasaVex.Client.Interface;

namespace DrasaVex.Client.Desktop
{  
  class Collection
  {
    /// <summary>
    /// Only add writes to these lists, so they always stay the same length.
    /// </summary>
    private ArrayList coll; 
    private ArrayList coll_keys;
    
    public Collection ()
    {
      coll = new ArrayList ();
      coll_keys = new ArrayList ();
    }
    
    /// <summary>
    /// Duplicate keys are accepted, and the key defaults to the empty string.
    /// </summary>
    public void add (object obj, string key = "")
    {
      coll.Add (obj);
      coll_keys.Add (key);
    }
    
    public int count ()
    {
      return coll.Count;
    }
    
    public object get_by_index (int index)
    {
      object ret = null;
      // An out-of-range index is caught here and yields null.
      try
      {
        ret = coll [index];
      }
      catch {}
      return ret;
    }
    
    public string get_string_by_index (int index)
    {
      dynamic obj = null;
      try
      {
        // A null element makes ToString throw, which is caught and gives "".
        obj = coll [index].ToString ();
      }
      catch 
      {
        return "";
      }
      return obj;
    }
    
    public object get_by_key (string key)
    {
      // IndexOf returns the first match, so after add(a,"x") and then add(b,"x"), a lookup of "x"
      // returns a.
      int index = coll_keys.IndexOf (key);
      if (index != -1)
        return coll [index];
      else
        return null;
    }
    
    public string get_string_by_key (string key)
    {
      int index = coll_keys.IndexOf (key);
      if (index != -1)
        return coll [index].ToString ();
      else
        return ""; 
    }
    
    public bool contains_value (object value)
    {
      return coll.Contains (value);        
    }
    
    public bool contains_key (object key)
    {
      return coll_keys.Contains (key); 
    }
  }
}
