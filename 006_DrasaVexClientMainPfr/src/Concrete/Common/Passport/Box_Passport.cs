/*
 * Edits a passport record: the constructor builds the designer controls and hands both binding
 * sources to the base class, and PrepareSelfControls fills the certificate-type lookup from the
 * passport types dictionary. The designer binds each editor's value to a Rec property and its
 * ReadOnly flag to the box's IsReadOnly.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.Passport
{
  [ToolboxItem( true )]
  partial class Box_Passport : Box_Base
  {
    public Box_Passport()
    {
      InitializeComponent();
      // Must come after InitializeComponent, because theControlBS and theRecordBS are created
      // there.
      RegisterBindSources( theControlBS, theRecordBS );
    }

    //-------------------------------------------------------------
    protected override void PrepareSelfControls()
    {
      PopulatePassportType();
    }

    //-------------------------------------------------------------
    private void PopulatePassportType()
    {
      // The lookup writes the Id of the chosen entry into the record's CertType and shows that
      // entry's Name.
      theCertificateType.Properties.DataSource = PassportTypesDict.GetAllPassportTypes();
      theCertificateType.Properties.ValueMember = "Id";
      theCertificateType.Properties.DisplayMember = "Name";
    } //end of PopulatePassportType
  } //end of Box_Passport
} //end of DrasaVex.Client.Main.Pfr.Concrete.Common.Passport
