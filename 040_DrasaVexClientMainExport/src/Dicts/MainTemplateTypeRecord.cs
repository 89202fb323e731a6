/*
 * A plain field holder read through MainTemplateRecord's Knd, InstancesAllowed, Accumulative and
 * IsBuhDoc properties; its PostProcess is empty, so the dictionary pass leaves it unchanged.
 */
using System;

namespace DrasaVex.Client.Main.Export.Dicts
  {
  /// <summary>
  /// Словарная запись - вид отчетности
  /// </summary>
  internal class MainTemplateTypeRecord
    {
    public Int32 Num;
    public String Name;
    public String Knd;
    public String TaxName;
    public Boolean InstancesAllowed;
    public Boolean Accumulative;
    public Boolean IsBuhDoc;

    internal void PostProcess()
      {
      }
    }
  }
