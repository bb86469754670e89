/*
 * A tree view that loads its own 16×16 icon list, keyed by name, in the constructor, so nodes can
 * pick icons by key and default to the folder icon.
 */
using System.Windows.Forms;
using System.Drawing;

namespace devDept.CustomControls.Controls.Simulation
{
	public class StudyTreeView : TreeView
	{
        public StudyTreeView()
        {
            ImageList treeViewImages = new System.Windows.Forms.ImageList();

            treeViewImages.ImageSize = new Size(16, 16);

            // Insertion order sets each image's index, and the default indexes below rely on
            // "folder" being added first, at index 0.
            treeViewImages.Images.Add("folder", Properties.Resources.folder);
            treeViewImages.Images.Add("object", Properties.Resources.Part);
            treeViewImages.Images.Add("mesh", Properties.Resources.mesh);
            treeViewImages.Images.Add("constraint", Properties.Resources.constraint);
            treeViewImages.Images.Add("force", Properties.Resources.force);
            treeViewImages.Images.Add("pressure", Properties.Resources.pressure);
            treeViewImages.Images.Add("histogram", Properties.Resources.histogram);
            treeViewImages.Images.Add("prescribed", Properties.Resources.prescribed);
            treeViewImages.Images.Add("edge_size", Properties.Resources.edge_size);
            treeViewImages.Images.Add("gravity", Properties.Resources.apple);
            this.ImageList = treeViewImages;

            // Nodes without their own image show the folder icon whether selected or not.
            this.ImageIndex = 0; this.SelectedImageIndex = 0;
        }
	}

}
