/*
 * Hosts a DevExpress form whose constructor builds its spin editor, list box and start button
 * through the designer's InitializeComponent.
 */
using System;
using System.Windows.Forms;

namespace DrasaVex.Client.Desktop.Forms
{
    public partial class TestForm : DevExpress.XtraEditors.XtraForm
    {
        string _connect = "Server=127.0.0.1;Port=5432;Database=balance2n;User Id=balance2n;Password=<PASSWORD>";

        public TestForm()
        {
            InitializeComponent();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {

        }
    }
}
