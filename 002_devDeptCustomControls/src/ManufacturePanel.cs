/*
 * User control holding the manufacturing tree, display checkboxes and read-only status fields.
 */
using System.Windows.Forms;

namespace devDept.CustomControls;

public partial class ManufacturePanel : UserControl
{
    public ManufacturePanel()
    {
        InitializeComponent();
    }

    public void ClearTreeView()
    {
    }
}
