/*
 * Abstract base for sketch interaction modes whose input and drawing hooks default to doing
 * nothing. All states share one static Design, which must be set, with a current sketch, before
 * projections run.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Point2D = devDept.Geometry.Point2D;
using Point3D = devDept.Geometry.Point3D;
using Vector2D = devDept.Geometry.Vector2D;
using Vector3D = devDept.Geometry.Vector3D;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace devDept.CustomControls.Controls.Sketch
{
    public abstract class State
    {
        public static SketcherDesign Design;

        /// <summary>
        /// Dimension previews use the sketch dimension color, line size 1 and width factor 0.9.
        /// </summary>
        protected DimensionPreviewDrawParams PreviewDrawParams = new DimensionPreviewDrawParams(SketchEntity.DimensionsColor) { LineSize = 1, WidthFactor = 0.9 };

        /// <summary>
        /// Creating any state resets dimension selectability: dimensions become selectable only
        /// when the new state is a SelectState.
        /// </summary>
        public State()
        {
            if (Design != null)
            {
                foreach (Entity item in Design.Entities)
                {
                    if (item is Dimension)
                        item.Selectable = this is SelectState;
                }
            }
        }

        public string UIMessage { get; set; }

        /// <summary>
        /// Only code in the same assembly can change this flag.
        /// </summary>
        public bool IsDrawing { get; internal set; } = false;

        public virtual void OnMouseDown(MouseEventArgs mea) { }

        public virtual void OnMouseUp(MouseEventArgs mea) { }

        public virtual void OnMouseMove(MouseEventArgs mea) { }

        public virtual void OnKeyDown(KeyEventArgs kea) { }
        public virtual void DrawOverlay() { }

        public virtual void Init() { }

        public virtual void Stop() { }

        public virtual void DrawCursor() { }

        /// <summary>
        /// Maps a world point to 2D coordinates on the current sketch's drawing plane.
        /// </summary>
        protected static Point2D Project(Point3D point) { 
            return Design.CurrentSketch.DrawingPlane.Project(point);
        }
    }

}
