/*
 * Edit box that shows a place name and its abbreviation as one text and splits the text back into
 * the two parts. SetValue remembers the abbreviation it displayed, so GetValue can strip it off
 * exactly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Address;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress
{
  [ToolboxItem(true)]
  public class AddrPairControl : SDTextEdit
  {
    private string         fOldName;
    private string         fOldAbbrev;
    
    public void SetValue(string aName, string aAbbr)
    {
      fOldName   = aName.XTrim( );
      fOldAbbrev = AddrUtils.GetCanonicalKladrAbbrev (aAbbr.XTrim());
      Text       = Stuff.Combine(fOldName, " ", fOldAbbrev);
    }

    public void GetValue(out string rName, out string rAbbr)
    { 
      string s = Text.XTrim();
      if( s.IsNullOrWhiteSpace() )
      {
        rName = null;
        rAbbr = null;
      } 
      else 
      if( fOldAbbrev.NotNullOrEmpty() && s.EndsWith( " "+fOldAbbrev, StringComparison.InvariantCultureIgnoreCase ) )
      {
        // For example, with the remembered abbreviation "st" and the text "Main ST", the match
        // ignores case, so the result is "st" with the name "Main" (7 - 1 - 2 = 4 characters).
        rAbbr = fOldAbbrev;
        rName = (s.Left( s.Length - 1 - fOldAbbrev.Length ).XTrim());
      } 
      else if(AddrUtils.SplitAddressItem(s, out rName, out rAbbr ) )// здесь не надо канонизировать аббревиатуру !!! Конечный пользователь может и свою хотеть ...
      {
        rName = rName.XTrim();
        rAbbr = rAbbr.XTrim();
      } 
      else 
      { 
        rName = s ;
        rAbbr = null;
      }
    }
  }
}
