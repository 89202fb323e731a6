using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// ОКП
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NNsiOkp
    {
        /// <summary>
        /// Id
        /// </summary>
        public string Code { get; set; } // Code

        /// <summary>
        /// Parent
        /// </summary>
        public string ParentCode { get; set; } // ParentCode

        /// <summary>
        /// ControlNumber
        /// </summary>
        public byte? ContolNumber { get; set; } // ContolNumber

        /// <summary>
        /// IsDown
        /// </summary>
        public byte? IsDown { get; set; } // IsDown

        /// <summary>
        /// Наименование продукции
        /// </summary>
        public string OkpName { get; set; } // OkpName
        public B2NNsiOkp()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
