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

        /// <summary>The viewport of the selected item node, two levels up.</summary>
        private Viewport GetSelectedItemViewport()
        {
            return visibleControl.GetViewports()[GetIndexFromNodeText(treeView1.SelectedNode.Parent.Parent.Text)];
        }

        private void DeleteTBar(object sender, EventArgs e)
        {
            Viewport vp = GetSelectedItemViewport();
            vp.ToolBars = DeleteFromArray(vp.ToolBars, "Tool bar");
            RefreshVisibleControl();
        }

        private void DeleteOriginSymbol(object sender, EventArgs e)
        {
            Viewport vp = GetSelectedItemViewport();
            vp.OriginSymbols = DeleteFromArray(vp.OriginSymbols, "Symbol");
            RefreshVisibleControl();
        }

        private void DeleteGridHandler(object sender, EventArgs e)
        {
            Viewport vp = GetSelectedItemViewport();
            vp.Grids = DeleteFromArray(vp.Grids, "Grid");
            RefreshVisibleControl();
        }

        private void DeleteLegend(object sender, EventArgs e)
        {
            Viewport vp = GetSelectedItemViewport();
            vp.Legends = DeleteFromArray(vp.Legends, "Legend");
            RefreshVisibleControl();
        }
    }
}
