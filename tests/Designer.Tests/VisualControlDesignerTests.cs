using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using Xunit;
using static DesignerExample.Program;

public class VisualControlDesignerTests
{
    const string Vp1 = "Workspace/Viewport 1";

    [Fact]
    public void EditorOpenedByTheDesignerVerbAddsCopiesDeletesLoadsAPresetAndSavesBack()
    {
        using (var surface = new DesignSurface())
        {
            var design = HostDesign(surface);
            RunVerb(surface, design, editor =>
            {
                Button(editor, "Workspace", "addButton");
                Button(editor, "Workspace", "addButton");
                Assert.Equal(2, editor.Design.Viewports.Count);

                // Copying viewport 1 appends a third one with its own overlays and labels.
                Button(editor, Vp1, "copyButton");
                var (source, copy) = (editor.Design.Viewports[0], editor.Design.Viewports[2]);
                Assert.Equal(3, editor.Design.Viewports.Count);
                Assert.NotSame(source.ToolBars[0], copy.ToolBars[0]);
                Assert.Same(copy, copy.Labels.Owner);
                Assert.Equal(4, Node(editor, "Workspace").Nodes.Count);

                // A new viewport has one tool bar: add makes 2, copying the second makes 3, deleting the first leaves 2.
                Button(editor, Vp1 + "/ToolBars", "addButton");
                Button(editor, Vp1 + "/ToolBars/Tool bar 2", "copyButton");
                var toolBars = editor.Design.Viewports[0].ToolBars;
                Assert.Equal(3, toolBars.Length);
                Assert.NotSame(toolBars[1], toolBars[2]);
                Assert.Equal(toolBars[1].Buttons.Select(b => b.Name), toolBars[2].Buttons.Select(b => b.Name));
                Button(editor, Vp1 + "/ToolBars/Tool bar 1", "deleteButton");
                Assert.Equal(new[] { toolBars[1], toolBars[2] }, editor.Design.Viewports[0].ToolBars);
                Assert.Equal(new[] { "Tool bar 1", "Tool bar 2" }, Node(editor, Vp1 + "/ToolBars").Nodes.Cast<TreeNode>().Select(n => n.Text));

                Menu(editor, Vp1 + "/OriginSymbols/Symbol 1", "Edit...");

                Menu(editor, "Workspace", "Load preset...", 4);
                Assert.Equal(4, editor.Design.Viewports.Count);
                Assert.Equal(viewportLayoutType.FourViewports, editor.Design.LayoutMode);
                Assert.Equal(5, Node(editor, "Workspace").Nodes.Count);

                // Saving an empty preview clears the designed control.
                design.Viewports.Add(new Viewport());
                while (editor.Design.Viewports.Count > 0)
                    Button(editor, Vp1, "deleteButton");
                ((Button)editor.Controls.Find("okButton", true)[0]).PerformClick();
                Assert.Empty(design.Viewports);
            });
        }
    }

    [Fact]
    public void ProgressBarStillEditsAfterItsViewportIsDeleted()
    {
        using (var surface = new DesignSurface())
        {
            var design = HostDesign(surface);
            RunVerb(surface, design, editor =>
            {
                Button(editor, "Workspace", "addButton");
                Button(editor, "Workspace", "addButton");
                editor.Design.ProgressBar.ViewportIndex = 1;
                // The bar's viewport index now points past the one viewport left.
                Button(editor, "Workspace/Viewport 2", "deleteButton");
                Menu(editor, "Workspace/ProgressBar", "Edit...");
            });
        }
    }

    [Fact]
    public void TrialEditionIsRefusedTiersThreeAndFour()
    {
        Assert.False(LicenseChecks.IsTierThreeLicensed());
        Assert.False(LicenseChecks.IsTierFourLicensed());
        LicenseChecks.EnsureLicensed(2, this);
        Assert.ThrowsAny<System.Exception>(() => LicenseChecks.EnsureLicensed(3, this));
    }
}
