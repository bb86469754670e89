/*
 * Shows an IfcObject as a set of tabs, each holding a property grid: four fixed tabs built in
 * InitializeComponent, plus tabs made at runtime for properties of three specific types and for
 * each non-empty property set. Assigning IfcObject runs UpdateProperties, which fills the fixed
 * grids, adds or refreshes runtime tabs through the two AddTabProperty overloads, and then calls
 * RemoveTabProperties to drop runtime tabs the new object no longer backs. Runtime tabs are found
 * only by name ("tp_" plus a property type name, or "tpPset_" plus a set name), so these prefixes
 * are the shared key between adding and removing. UpdateLabelWidth forces the label column width
 * of a grid, and it runs again whenever another tab is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace devDept.CustomControls
{
    /// <summary>
    /// Represents a control that displays properties in tabs.
    /// </summary>
    public partial class PropertyGridTabs : UserControl
    {
        #region Constants
        /// <summary>
        /// Width of the labels column of the property grids.
        /// </summary>
        const int LABEL_WIDTH = 150;
        #endregion

        #region Fields
        /// <summary>
        /// ifcObject.
        /// </summary>
        private IfcObject ifcObject;
        #endregion

        #region Properties
        /// <summary>
        /// Specifies <see cref="IfcObject"/>.
        /// </summary>
        public IfcObject IfcObject
        {
            get => this.ifcObject;

            set
            {
                // Assigning an object that compares equal to the current one does nothing, so the
                // tabs and grids are not rebuilt.
                if (this.ifcObject != value)
                {
                    this.ifcObject = value;
                    this.UpdateProperties();
                }
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGridTabs"/> class.
        /// </summary>
        public PropertyGridTabs()
        {
            // The designer-built controls must exist before anything here touches tabControl or
            // the grids.
            this.InitializeComponent();

            this.ifcObject = null;
        }
        #endregion

        #region Private Methods

        #region Update Properties
        /// <summary>
        /// Update view properties of IFC Element.
        /// </summary>
        private void UpdateProperties()
        {
            // The selected tab is saved before tabs are added or removed, because those changes
            // can move the selection; it is restored by text at the end.
            var tbSelected = (TabPage)null;

            if (this.tabControl?.SelectedTab != null)
                tbSelected = this.tabControl.SelectedTab;

            // With no object, only the identification panel is hidden; the other grids and any
            // runtime tabs keep what they last showed.
            if (this.ifcObject == null)
            {
                this.pnlIdentification.Visible = false;
            }
            else
            {
                this.pnlIdentification.Visible = true;

                // Each fixed grid is given its sub-object even when that value is null, but the
                // label width is only forced for a non-null value.
                this.pgIdentification.SelectedObject = this.ifcObject?.Identification;

                if (this.ifcObject?.Identification != null)
                {
                    this.UpdateLabelWidth(this.pgIdentification);
                }

                this.pgLocation.SelectedObject = this.ifcObject?.Location;

                if (this.ifcObject?.Location != null)
                {
                    this.UpdateLabelWidth(this.pgLocation);
                }

                this.pgTransformations.SelectedObject = this.ifcObject?.Transformations;

                if (this.ifcObject?.Transformations != null)
                {
                    this.UpdateLabelWidth(this.pgTransformations);
                }

                if (this.ifcObject != null)
                {
                    // The General tab shows the whole object, not one part of it.
                    this.pgGeneral.SelectedObject = this.ifcObject;
                    this.UpdateLabelWidth(this.pgGeneral);

                    // Layout is suspended while tabs are added and removed so the control is laid
                    // out once, at ResumeLayout below.
                    this.SuspendLayout();

                    System.Type ifcObjectType = this.ifcObject.GetType();

                    if (ifcObjectType != null)
                    {
                        // Only public properties whose declared type is IfcFileProperties,
                        // IfcFileLogProperties or IfcPartMaterial get a tab of their own;
                        // AddTabProperty checks the value and the Category attribute again.
                        PropertyInfo[] ifcObjectProperties = this.ifcObject.GetType().GetProperties();

                        if (ifcObjectProperties.Length > 0)
                        {
                            for (int i = 0; i < ifcObjectProperties.Length; i++)
                            {
                                PropertyInfo prop = ifcObjectProperties[i];

                                if (prop.PropertyType == typeof(IfcFileProperties) || prop.PropertyType == typeof(IfcFileLogProperties) ||
                                    prop.PropertyType == typeof(IfcPartMaterial))
                                    this.AddTabProperty(prop, this.ifcObject);
                            }
                        }
                    }

                    // PropertySets is used as a keyed collection; each set is offered to the
                    // overload that builds a "tpPset_" tab.
                    if (this.ifcObject.PropertySets?.Count > 0)
                    {
                        foreach (var propSet in this.ifcObject.PropertySets.Values)
                        {
                            this.AddTabProperty(propSet, this.ifcObject);
                        }
                    }

                    // Removal runs after adding, so tabs that the new object still backs have
                    // already been refreshed in place, and only tabs left over from an earlier
                    // object are dropped.
                    this.RemoveTabProperties();

                    this.ResumeLayout(false);
                }

                // The old selection is restored only when a tab with its saved name still exists;
                // it is then found again by its Text, and the first page with matching text wins.
                if ((this.tabControl.SelectedTab?.Text != tbSelected?.Text) &&
                    this.tabControl.Controls.ContainsKey(tbSelected.Name))
                    this.tabControl.SelectedTab = this.tabControl.Controls.Cast<Control>().
                        Where(c => c is TabPage && ((TabPage)c).Text == tbSelected.Text).FirstOrDefault() as TabPage;
            }
        }

        /// <summary>
        /// Update label width of PropertyGrid of IFC Element.
        /// </summary>
        /// <param name="pgProperty"></param>
        private void UpdateLabelWidth(PropertyGrid pgProperty) 
        {
            // Sets the label column of a PropertyGrid by reading its non-public "gridView" field
            // and writing LABEL_WIDTH (150) into that control's non-public "labelWidth" field; if
            // "gridView" is not found, the grid is left unchanged.
            if (pgProperty != null)
            {
                var fieldInfo = pgProperty.GetType().GetField("gridView", BindingFlags.NonPublic | BindingFlags.Instance);

                if (fieldInfo != null)
                {
                    Control propertyGridView = (Control)fieldInfo.GetValue(pgProperty);
                    var fieldlabelWidth = propertyGridView.GetType().GetField("labelWidth", BindingFlags.NonPublic | BindingFlags.Instance);
                    fieldlabelWidth.SetValue(propertyGridView, (int)LABEL_WIDTH);
                    // The grid view is invalidated so it repaints with the new column width.
                    propertyGridView.Invalidate();
                }
            }
        }

        /// <summary>
        /// Remove Tab Pages from TabControl of Complementary Properties.
        /// </summary>
        private void RemoveTabProperties()
        {
            if (this.ifcObject != null)
            {
                // The loop walks backwards because RemoveAt shifts later pages down by one, and a
                // forward loop would skip the page after each one it removes.
                for (int i = this.tabControl.Controls.Count - 1; i >= 0; i--)
                {
                    var control = this.tabControl.Controls[i];

                    if ((control != null) && (control is TabPage))
                    {
                        // TabIndex above 2 skips the first three fixed tabs; the fourth fixed tab
                        // (TabIndex 3) passes this test but keeps its place, because its name
                        // starts with neither "tp_" nor "tpPset_".
                        if (control.TabIndex > 2)
                        {
                            if (control.Name.StartsWith("tp_"))
                            {
                                // For example, "tp_IfcPartMaterial" gives "IfcPartMaterial", which
                                // is compared with each property's type name, the same name
                                // AddTabProperty used to build the tab.
                                string tabName = control.Name.Replace("tp_", "");
                                PropertyInfo[] ifcObjectProperties = this.ifcObject.GetType().GetProperties();

                                if (ifcObjectProperties.Length > 0)
                                {
                                    // A tab stays while the object's type still declares a
                                    // property of that type name and its value is not null.
                                    PropertyInfo prop = ifcObjectProperties.Where(p => p.PropertyType.Name == tabName).FirstOrDefault();

                                    // The first property with a matching type name decides; with
                                    // no such property, or a null value on the current object, the
                                    // tab goes.
                                    if (prop == null || prop.GetValue(this.ifcObject) == null)
                                        this.tabControl.Controls.RemoveAt(i);
                                }
                            }
                            else if (control.Name.StartsWith("tpPset_"))
                            {
                                // For example, a set named "A" has the tab "tpPset_A" and is
                                // looked up by the key "A", so a set tab survives only when its
                                // dictionary key equals the Name used when the tab was built.
                                string nameProperty = control.Name.Replace("tpPset_", "");

                                // The tab is removed when there are no sets, when the key is
                                // missing, or when that set's Properties is null or empty.
                                if (this.ifcObject.PropertySets == null || this.ifcObject.PropertySets.Count == 0 ||
                                    !(this.ifcObject.PropertySets.ContainsKey(nameProperty) && this.ifcObject.PropertySets[nameProperty]?.Properties?.Count > 0))
                                    this.tabControl.Controls.RemoveAt(i);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add Tab Page in TabControl of Complementary Properties.
        /// </summary>
        /// <param name="prop"></param>
        private void AddTabProperty(System.Reflection.PropertyInfo prop, IfcObject obj)
        {
            // Null property values create no tab; RemoveTabProperties drops an existing one.
            if (prop != null && prop.GetValue(obj) != null)
            {
                // The value is read a second time; it becomes the grid's SelectedObject whether a
                // new tab is built or an existing one is reused.
                var locationObject = prop.GetValue(obj);

                if (prop.PropertyType == typeof(IfcFileProperties) || prop.PropertyType == typeof(IfcFileLogProperties) ||
                    prop.PropertyType == typeof(IfcPartMaterial))
                {
                    // A tab with this name is reused if it exists: only its grid's SelectedObject
                    // is replaced, and its title is not updated from the Category attribute.
                    if (!this.tabControl.Controls.ContainsKey("tp_" + prop.PropertyType.Name))
                    {
                        // A property without a non-empty Category attribute gets no tab, and that
                        // category becomes the tab's title.
                        var custom = System.Attribute.GetCustomAttribute(prop, typeof(CategoryAttribute)) as CategoryAttribute;

                        if ((custom != null) && (!string.IsNullOrEmpty(custom.Category)))
                        {
                            var tabPage = new System.Windows.Forms.TabPage();
                            var panel = new System.Windows.Forms.Panel();
                            var propertyGrid = new System.Windows.Forms.PropertyGrid();

                            tabPage.SuspendLayout();
                            panel.SuspendLayout();

                            // The page is added before it is set up, so TabIndex below counts the
                            // page itself; after the four fixed tabs, the first runtime tab gets
                            // 4.
                            this.tabControl.Controls.Add(tabPage);
                            tabPage.Controls.Add(panel);
                            tabPage.Location = new System.Drawing.Point(4, 22);
                            tabPage.Name = "tp_" + prop.PropertyType.Name;
                            tabPage.Size = new System.Drawing.Size(427, 291);
                            tabPage.TabIndex = tabControl.Controls.Count - 1;
                            tabPage.Text = custom.Category;
                            tabPage.Padding = new System.Windows.Forms.Padding(3, 5, 5, 4);
                            // Runtime tabs take the page's current font in italic, which sets them
                            // apart from the fixed tabs.
                            tabPage.Font = new Font(tabPage.Font, FontStyle.Italic);
                            tabPage.UseVisualStyleBackColor = true;
                            panel.Controls.Add(propertyGrid);
                            panel.Dock = System.Windows.Forms.DockStyle.Fill;
                            panel.Location = new System.Drawing.Point(0, 0);
                            panel.Name = "pnl_" + prop.PropertyType.Name;
                            panel.Size = new System.Drawing.Size(427, 291);
                            panel.TabIndex = 0;
                            propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
                            propertyGrid.Location = new System.Drawing.Point(0, 0);
                            propertyGrid.Name = "pg_" + prop.PropertyType.Name;
                            propertyGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
                            propertyGrid.Size = new System.Drawing.Size(427, 291);
                            propertyGrid.TabIndex = 0;
                            propertyGrid.ToolbarVisible = false;

                            tabPage.ResumeLayout(false);
                            panel.ResumeLayout(false);

                            // The width is forced before and after SelectedObject is assigned, so
                            // it is applied again once the grid has its rows.
                            UpdateLabelWidth(propertyGrid);
                            propertyGrid.SelectedObject = locationObject;
                            UpdateLabelWidth(propertyGrid);
                        }
                    }
                    else
                    {
                        // Reuse relies on the layout built above: a TabPage whose first child is a
                        // Panel, whose first child is the PropertyGrid; any other layout leaves
                        // the tab unchanged.
                        Control tabPageControl = this.tabControl.Controls["tp_" + prop.PropertyType.Name];

                        if (tabPageControl != null && tabPageControl is TabPage)
                        {
                            TabPage tabPage = tabPageControl as TabPage;

                            if (tabPage != null && tabPage.Controls.Count > 0 && tabPage.Controls[0] is Panel)
                            {
                                Panel panel = tabPage.Controls[0] as Panel;

                                if (panel != null && panel.Controls.Count > 0 && panel.Controls[0] is PropertyGrid)
                                {
                                    PropertyGrid propertyGrid = (panel.Controls[0] as PropertyGrid);
                                    if (propertyGrid != null)
                                        propertyGrid.SelectedObject = locationObject;

                                    UpdateLabelWidth(propertyGrid);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add Tab Page in TabControl of Complementary Properties.
        /// </summary>
        /// <param name="set"></param>
        private void AddTabProperty(IfcObjectPropertySet set, IfcObject obj)
        {
            // Sets that are null or that have no properties get no tab; RemoveTabProperties then
            // removes any tab left from before.
            if (set != null && set.Properties?.Count > 0)
            {
                // The tab name holds set.Name, which RemoveTabProperties later treats as the
                // dictionary key.
                if (!this.tabControl.Controls.ContainsKey("tpPset_" + set.Name))
                {
                    System.Windows.Forms.TabPage tabPage = new System.Windows.Forms.TabPage();
                    System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel();
                    var propertyGrid = new System.Windows.Forms.PropertyGrid();

                    tabPage.SuspendLayout();
                    panel.SuspendLayout();

                    this.tabControl.Controls.Add(tabPage);
                    tabPage.Controls.Add(panel);
                    tabPage.Location = new System.Drawing.Point(4, 22);
                    tabPage.Name = "tpPset_" + set.Name;
                    tabPage.Size = new System.Drawing.Size(427, 291);
                    tabPage.Padding = new System.Windows.Forms.Padding(3, 5, 5, 4);
                    tabPage.TabIndex = tabControl.Controls.Count - 1;
                    tabPage.Text = set.Name;
                    tabPage.Font = new Font(tabPage.Font, FontStyle.Italic);
                    tabPage.UseVisualStyleBackColor = true;
                    panel.Controls.Add(propertyGrid);
                    panel.Dock = System.Windows.Forms.DockStyle.Fill;
                    panel.Location = new System.Drawing.Point(0, 0);
                    panel.Name = "pnlPset_" + set.Name;
                    panel.Size = new System.Drawing.Size(427, 291);
                    panel.TabIndex = 0;
                    propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
                    propertyGrid.Location = new System.Drawing.Point(0, 0);
                    propertyGrid.Name = "pgPset_" + set.Name;
                    propertyGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
                    propertyGrid.Size = new System.Drawing.Size(427, 291);
                    propertyGrid.TabIndex = 0;
                    propertyGrid.ToolbarVisible = false;

                    // The width is forced before layout resumes, after it, and again after the
                    // grid receives its object.
                    UpdateLabelWidth(propertyGrid);

                    tabPage.ResumeLayout(false);
                    panel.ResumeLayout(false);

                    UpdateLabelWidth(propertyGrid);
                    // The grid shows the set's Properties through a new
                    // DictionaryPropertyGridAdapter, and a fresh adapter is built on every
                    // refresh, including in the reuse branch below.
                    propertyGrid.SelectedObject = new DictionaryPropertyGridAdapter(set.Properties);
                    UpdateLabelWidth(propertyGrid);
                }
                else
                {
                    // The same TabPage to Panel to PropertyGrid layout is expected here as in the
                    // other overload.
                    Control tabPageControl = this.tabControl.Controls["tpPset_" + set.Name];

                    if (tabPageControl != null && tabPageControl is TabPage)
                    {
                        TabPage tabPage = tabPageControl as TabPage;

                        if (tabPage != null && tabPage.Controls.Count > 0 && tabPage.Controls[0] is Panel)
                        {
                            Panel panel = tabPage.Controls[0] as Panel;

                            if (panel != null && panel.Controls.Count > 0 && panel.Controls[0] is PropertyGrid)
                            {
                                PropertyGrid propertyGrid = (panel.Controls[0] as PropertyGrid);
                                if (propertyGrid != null)
                                    propertyGrid.SelectedObject = new DictionaryPropertyGridAdapter(set.Properties);
                                
                                UpdateLabelWidth(propertyGrid);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update label width on change active name of tabs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On every tab switch, the label width is forced again for the first PropertyGrid
            // found in each Panel directly on the newly selected page.
            if (sender != null && sender is TabControl)
            {
                TabPage tabPage = ((TabControl)sender).SelectedTab;

                if (tabPage != null)
                {
                    foreach (var control in tabPage.Controls)
                    {
                        if (control is Panel)
                        {
                            foreach (var comp in ((control as Panel).Controls))
                            {
                                if (comp is PropertyGrid)
                                {
                                    PropertyGrid propertyGrid = (PropertyGrid)comp;
                                    UpdateLabelWidth(propertyGrid);
                                    // Only the first grid in each panel is handled, because each
                                    // page is built with one grid per panel.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
