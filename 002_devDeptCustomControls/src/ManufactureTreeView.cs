/*
 * A tree view that, when constructed, loads a fixed set of icons from the project's resources
 * under string keys. It sets the first icon as the default image for nodes that name no image of
 * their own.
 */
using System.Windows.Forms;

namespace devDept.CustomControls;

public class ManufactureTreeView : TreeView
{
    public ManufactureTreeView()
    {
        // Each image added below is scaled to 16 by 16 pixels, whatever its source size.
        ImageList imageList = new()
        {
            ImageSize = new System.Drawing.Size(16, 16)
        };

        // Insertion order sets the index, so folder is index 0. Nodes can also pick an image by
        // key through ImageKey.
        imageList.Images.Add("folder", CustomControls.Properties.Resources.folder);
        imageList.Images.Add("coordsys", CustomControls.Properties.Resources.coordSys);
        imageList.Images.Add("stock", CustomControls.Properties.Resources.stock);
        imageList.Images.Add("tool", CustomControls.Properties.Resources.tool);
        imageList.Images.Add("clearing", CustomControls.Properties.Resources.clearing);
        imageList.Images.Add("pocket", CustomControls.Properties.Resources.pocket);
        imageList.Images.Add("contour", CustomControls.Properties.Resources.contour);
        imageList.Images.Add("parallel", CustomControls.Properties.Resources.parallel);
        imageList.Images.Add("face", CustomControls.Properties.Resources.face);
        imageList.Images.Add("dim", CustomControls.Properties.Resources.dim);
        imageList.Images.Add("stepdown", CustomControls.Properties.Resources.stepdown);
        imageList.Images.Add("items", CustomControls.Properties.Resources.items);
        imageList.Images.Add("direction", CustomControls.Properties.Resources.direction);
        imageList.Images.Add("time", CustomControls.Properties.Resources.time);
        imageList.Images.Add("tol", CustomControls.Properties.Resources.tol);

        ImageList = imageList;

        // Index 0 is the folder icon, which the panel's designer also sets.
        ImageIndex = 0;
        SelectedImageIndex = 0;
    }
}
