/*
 * Base control for simulation info panels. Its constructor calls the overridable
 * InitializeComponent and then InitializeEvents, so derived overrides run before the derived
 * constructor body. The helpers map combo boxes to Yes/No booleans and format amounts.
 */
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Simulation.Infos {
    public class BaseInfo : UserControl {
        public BaseInfo () {
            InitializeComponent();
            InitializeEvents();
        }

        protected virtual void InitializeComponent() {

        }

        protected virtual void InitializeEvents() {

        }

        /// <summary>
        /// Returns true only when the selected item's text is exactly "Yes"; a selection must
        /// exist.
        /// </summary>
        protected bool GetBoolValue(ComboBox cmb) {
            if (cmb.SelectedItem.ToString() == "Yes") {
                return true;
            } else
                return false;
        }

        protected static string GetAmountString(double value, string defaultString = "-") {
            // NaN and zero both show defaultString, so 1.23456 becomes "1.235".
            return double.IsNaN(value) || value == 0 ? defaultString : value.ToString("0.000");
        }

        protected void SetCmbItem(ComboBox cmb, bool value) {
            cmb.SelectedItem = value ? "Yes" : "No";
        }

        protected void SetCmbItem(ComboBox cmb, object value) {
            cmb.SelectedItem = value;
        }

        /// <summary>
        /// The default Yes/No pair matches GetBoolValue and SetCmbItem(bool); the first item is
        /// then selected, so items must not be empty.
        /// </summary>
        protected void InitCmb(ComboBox cmb, object[] items = null) {
            if(items == null) {
                cmb.Items.Add("Yes");
                cmb.Items.Add("No");
            } else {
                cmb.Items.AddRange(items);
            }

            cmb.SelectedItem = cmb.Items[0];
        }

        internal virtual void Reset() {
            
        }
    }
}
