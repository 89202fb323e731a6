/*
 * Holds six values of a document record (type, series, number, issue date, issuing body and its
 * code) and maps each one to a PfrKey cell. Each property keeps its value in a private field but
 * reads and writes it only through GetProperty and SetProperty, keyed by its registered
 * descriptor, so the base record sees every change. The static constructor installs the
 * property-to-cell rules once for the type.
 */
using System;
using DrasaVex.Client.Main.Pfr.SDCore;
using Cells = DrasaVex.Domain.Enums.PfrKey;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.Passport
{
  /// <summary>
  /// Rec passes itself as the type argument of SDChildRecord, so the descriptors and lambdas such
  /// as x =&gt; x.CertType are typed against this class.
  /// </summary>
  class Rec : SDChildRecord<Rec>
  {
    #region CertType
    /// <summary>
    /// The backing field stays null until it is set. The property never reads it directly and only
    /// passes it by ref to GetProperty and SetProperty.
    /// </summary>
    private        int?   fCertType     ;
    /// <summary>
    /// The descriptor is built from a lambda naming the property and a display caption. The same
    /// object keys the getter, the setter and the cell rule below, so all three must refer to
    /// PCertType.
    /// </summary>
    public static  OiBindableRecord<Rec>.OiPropertyInfo<int?>     PCertType
                  = OiBindableRecord<Rec>.RegisterProperty<int?>( x => x.CertType ,     "Тип документа"   // т.к. ZPCert_Type
                                                                                      );
    /// <summary>
    /// Being int?, the property can hold a missing document type, and its cell rule is the only one
    /// given CellRuleOptions.Nullable.
    /// </summary>
    public int?   CertType             { get { return this.GetProperty(PCertType ,     ref fCertType                     ) ;      }   set { this.SetProperty(PCertType ,     ref fCertType ,     value) ; } } // т.к. ZPCert_Type
    #endregion
    #region Series
    private        string   fSeries     ;
    public static  OiBindableRecord<Rec>.OiPropertyInfo<string>     PSeries
                  = OiBindableRecord<Rec>.RegisterProperty<string>( x => x.Series ,     "Серия"           // т.к. ZPSeries
                                                                    );
    public string   Series             { get { return     GetProperty(PSeries ,     ref fSeries                     ) ;      }   set {     SetProperty(PSeries ,     ref fSeries ,     value) ; } } // т.к. ZPCert_Series
    #endregion
    #region Number
    private        string   fNumber     ;
    public static  OiBindableRecord<Rec>.OiPropertyInfo<string>     PNumber
                  = OiBindableRecord<Rec>.RegisterProperty<string>( x => x.Number ,     "Номер"           // т.к. ZPNum
                                                                  );
    public string   Number             { get { return     GetProperty(PNumber ,     ref fNumber                     ) ;      }   set {     SetProperty(PNumber ,     ref fNumber ,     value) ; } } // т.к. ZPCert_Num
    #endregion
    #region IssueDate
    private        DateTime?   fIssueDate     ;
    public static  OiBindableRecord<Rec>.OiPropertyInfo<DateTime?>     PIssueDate
                  = OiBindableRecord<Rec>.RegisterProperty<DateTime?>( x => x.IssueDate ,     "Дата выдачи"   // т.к. ZPCert_DtVyd
                                                                     );
    public DateTime?   IssueDate             { get { return this.GetProperty(PIssueDate ,     ref fIssueDate                     ) ;      }   set { this.SetProperty(PIssueDate ,     ref fIssueDate ,     value) ; } } // т.к. ZPCert_DtVyd
    #endregion
    #region IssueOrg
    private        string   fIssueOrg     ;
    public static  OiBindableRecord<Rec>.OiPropertyInfo<string>     PIssueOrg
                  = OiBindableRecord<Rec>.RegisterProperty<string>( x => x.IssueOrg ,     "Кем выдан"   // т.к. ZPOrg
                                                                  );
    public string   IssueOrg             { get { return     GetProperty(PIssueOrg ,     ref fIssueOrg                     ) ;      }   set {     SetProperty(PIssueOrg ,     ref fIssueOrg ,     value) ; } } // т.к. ZPOrg
    #endregion
    #region IssueCode
    private        string   fIssueCode     ;
    public static  OiBindableRecord<Rec>.OiPropertyInfo<string>     PIssueCode
                  = OiBindableRecord<Rec>.RegisterProperty<string>( x => x.IssueCode ,     "Код организации, выдавшей документ"   // т.к. ZPKod
                                                                   );
    public string   IssueCode             { get { return     GetProperty(PIssueCode ,     ref fIssueCode                     ) ;      }   set {     SetProperty(PIssueCode ,     ref fIssueCode ,     value) ; } } // т.к. ZPKod
    #endregion

    /// <summary>
    /// C# runs all static field initializers before the static constructor body, so every
    /// descriptor that GetCellRules reads is already assigned here. The rules are installed once,
    /// before Rec is first used.
    /// </summary>
    static Rec()
    {
      SetCellRules( GetCellRules() ) ;
    }

    #region GetCellRules()
    /// <summary>
    /// Each call builds a new list that pairs every descriptor with its PfrKey cell through a rule
    /// matching the property type: Rule_Int, Rule_String or Rule_Date. The method is protected, so
    /// derived code can also call it.
    /// </summary>
    protected static System.Collections.Generic.List<PropertyToCellRule> GetCellRules()
                   { 
                     return new System.Collections.Generic.List<PropertyToCellRule>()
                            { 
                              Rule_Int     ( PCertType  ,  Cells.CertType      , CellRuleOptions.Nullable          ),
                              Rule_String  ( PSeries    ,  Cells.Series                                       ),
                              Rule_String  ( PNumber    ,  Cells.Number                                       ),
                              Rule_Date    ( PIssueDate ,  Cells.IssueDate                                    ),
                              Rule_String  ( PIssueOrg  ,  Cells.IssueOrg                                     ),
                              Rule_String  ( PIssueCode ,  Cells.IssueCode                                    ),
                            };
                   }
    #endregion    

  }
} 
