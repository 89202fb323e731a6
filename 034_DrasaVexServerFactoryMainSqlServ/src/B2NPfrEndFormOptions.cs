using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// B2N_PfrEndFormOptions
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NPfrEndFormOptions
    {
        /// <summary>
        /// ID формы
        /// </summary>
        public int EndFormId { get; set; } // EndFormId (Primary key)

        /// <summary>
        /// Лимит на одну вкладку, -1 - безлимит
        /// </summary>
        public int PerSheafLimit { get; set; } // PerSheafLimit
        public B2NPfrEndFormOptions()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
