using devDept.Eyeshot.Control;
using System;
using ToolBar = devDept.Eyeshot.Control.ToolBar;

namespace devDept.Eyeshot.Designer
{
    /// <summary>
    /// Adding and removing the array overlays of a viewport (tool bars, origin symbols, legends,
    /// grids). Adds go under the selected group node, removes take the selected item node; the
    /// node texts are the ones CreateViewportsTree gives.
    /// </summary>
    public partial class VisualControlDesigner
    {
        private void AddGrid(int vpIndex, Grid grid)
        {
            Viewport vp = visibleControl.GetViewports()[vpIndex];
            vp.Grids = InsertInArray(vp.Grids, grid, "Grid", IconCatalog.GetGridImage(), 10, EditGridHandler, DeleteGridHandler);
        }

        private void AddLegend(Viewport vp, Legend legend)
        {
            vp.Legends = InsertInArray(vp.Legends, legend, "Legend", IconCatalog.GetLegendImage(), 5, EditLegendHandler, DeleteLegend);
        }

        private void AddToolBar(Viewport vp, ToolBar toolBar)
        {
            vp.ToolBars = InsertInArray(vp.ToolBars, toolBar, "Tool bar", IconCatalog.GetToolBarImage(), 1, EditTBar, DeleteTBar);
        }

        private void AddOriginSymbol(int vpIndex, OriginSymbol symbol)
        {
            Viewport vp = visibleControl.GetViewports()[vpIndex];
            vp.OriginSymbols = InsertInArray(vp.OriginSymbols, symbol, "Symbol", IconCatalog.GetOriginSymbolImage(), 4, EditOriginSymbol, DeleteOriginSymbol);
        }

        /// <summary>Removes the selected item from its viewport (two levels up) and refreshes the preview.</summary>
        private void DeleteSelectedItem(Action<Viewport> delete)
        {
            delete(visibleControl.GetViewports()[GetIndexFromNodeText(treeView1.SelectedNode.Parent.Parent.Text)]);
            RefreshVisibleControl();
        }

        private void DeleteTBar(object sender, EventArgs e) => DeleteSelectedItem(vp => vp.ToolBars = DeleteFromArray(vp.ToolBars, "Tool bar"));

        private void DeleteOriginSymbol(object sender, EventArgs e) => DeleteSelectedItem(vp => vp.OriginSymbols = DeleteFromArray(vp.OriginSymbols, "Symbol"));

        private void DeleteGridHandler(object sender, EventArgs e) => DeleteSelectedItem(vp => vp.Grids = DeleteFromArray(vp.Grids, "Grid"));

        private void DeleteLegend(object sender, EventArgs e) => DeleteSelectedItem(vp => vp.Legends = DeleteFromArray(vp.Legends, "Legend"));
    }
}
