/*
 * Keeps the visibility of a Manufacture scene's stock, tool, geometry, toolpaths, toolpath points
 * and four machining planes in step with boolean flags. Each flag is an OBool that runs its
 * display handler only when its value changes, and the constructor also records every handler in a
 * list. Refresh replays that list in registration order and so applies the current flags to the
 * scene, since creating a flag does not touch it. Each handler changes entity state, then
 * regenerates and redraws the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;

namespace devDept.CustomControls.Controls.Manufacture
{
    public class OBool
    {
        readonly Action OnUpdate;
        bool value;

        public OBool(Action onUpdate, bool defaultValue = false)
        {
            OnUpdate = onUpdate;
            value = defaultValue;
        }


        public bool Value
        {
            get => value;
            set
            {
                // Setting the same value does nothing, so the handler runs only on a real change;
                // the constructor sets the field directly and never calls the handler.
                if (this.value == value) return;
                this.value = value;
                OnUpdate();
            }
        }
    }

    /// <summary>
    /// Control class to handle eyeshot behaviors based on ui elements
    /// </summary>
    public class VisibilityControl
    {
        readonly devDept.Eyeshot.Control.Manufacture manufacture;
        readonly List<Action> handlers = new List<Action>();

        public OBool Stock, 
            Tool, 
            Geometry, 
            ToolPath,
            Points,
            BottomPlane,
            TopPlane,
            ClearancePlane,
            RetractPlane,
            AllPlanes;
            

        /// <summary>
        /// Registers the handler for Refresh and hands it back unchanged, so one expression both
        /// wires a flag and records its handler.
        /// </summary>
        Action Watch(Action ac)
        {
            handlers.Add(ac);
            return ac;
        }

        /// <summary>
        /// Handlers run in the constructor's order with AllPlanes last, so when AllPlanes is false
        /// it hides every plane after the single-plane handlers have run, whatever their own flags
        /// are.
        /// </summary>
        public void Refresh() => handlers.ForEach(ac => ac());

        public VisibilityControl(devDept.Eyeshot.Control.Manufacture manufacture)
        {
            this.manufacture = manufacture;
            
            this.Stock = new OBool(Watch(ShowStock));
            this.Tool = new OBool(Watch(ShowTool), true);
            this.Geometry = new OBool(Watch(ShowGeometry), true);
            this.ToolPath = new OBool(Watch(ShowToolPath), true);
            this.Points = new OBool(Watch(ShowPoints));
            this.BottomPlane = new OBool(Watch(ShowBottomPlane), true);
            this.TopPlane = new OBool(Watch(ShowTopPlane), true);
            this.ClearancePlane = new OBool(Watch(ShowClearancePlane), true);
            this.RetractPlane = new OBool(Watch(ShowRetractPlane), true);
            this.AllPlanes = new OBool(Watch(ShowAllPlanes), true);
        }

        void ShowEntity(Entity en, bool visible)
        {
            // A missing entity is skipped, and so is the redraw.
            if (en == null) return;
            en.Visible = visible;
            manufacture.Entities.Regen();
            manufacture.Invalidate();
        }
        void ShowStock() => ShowEntity(manufacture.SimulationStock, Stock.Value);

        void ShowTool() => ShowEntity(manufacture.ToolBlockRef, Tool.Value);

        void ShowGeometry()
        {
            if (manufacture.SimulationGeometry == null)
                return;
            foreach (var el in manufacture.SimulationGeometry)
                el.Visible = this.Geometry.Value;
            manufacture.Entities.Regen();
            manufacture.Invalidate();
        }

        void ShowToolPath()
        {
            manufacture.Entities
                .Where(el => el is Toolpath)
                .ToList().ForEach(el => el.Visible = ToolPath.Value);
            manufacture.Entities.Regen();
            manufacture.Invalidate();
        }

        private void ShowPoints()
        {
            manufacture.Entities
                .OfType<Toolpath>()
                .ToList()
                .ForEach(tp => tp.ShowPoints = Points.Value);
            
            // Only a redraw follows here, without the Regen the other handlers perform.
            manufacture.Invalidate();
        }
        void ShowBottomPlane() => ShowEntity(manufacture.BottomPlane, BottomPlane.Value);
        void ShowTopPlane() => ShowEntity(manufacture.TopPlane, TopPlane.Value);
        void ShowClearancePlane() => ShowEntity(manufacture.ClearancePlane, ClearancePlane.Value);
        void ShowRetractPlane() => ShowEntity(manufacture.RetractPlane, RetractPlane.Value);

        void ShowAllPlanes()
        {
            // Turning all planes on reapplies each plane's own flag rather than forcing it
            // visible: with TopPlane false, the top plane stays hidden.
            if (AllPlanes.Value)
            {
                ShowClearancePlane();
                ShowRetractPlane();
                ShowTopPlane();
                ShowBottomPlane();
            } else
            {
                // Turning them off hides every existing plane at once and leaves the individual
                // flags unchanged.
                new Entity[] { manufacture.BottomPlane, manufacture.TopPlane, manufacture.ClearancePlane, manufacture.RetractPlane }
                    .Where(el => el != null)
                    .ToList()
                    .ForEach(el => el.Visible = false);
                manufacture.Invalidate();
            }
        }

    }
}
