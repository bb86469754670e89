/*
 * Builds a fillet arc or chamfer line between two picked sketch curves, anchored at their last
 * intersection. Four candidates, one per pair of boolean options, are computed on clones with a
 * default size. If none is valid the state resets, and a single valid one is applied at once. With
 * several, DrawOverlay highlights the candidate whose sector holds the cursor, and the next click
 * applies it after a size dialog.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// Fillet or chamfer.
    /// </summary>
    public class FilletChamferState : OverlayState
    {
        /// <summary>
        /// Operation type.
        /// </summary>
        public enum Type
        {
            Fillet = 0,
            Chamfer = 1
        }

        private ICurve _c1, _c2;
        /// <summary>
        /// Four slots indexed 0 to 3, each holding the fillet arc or chamfer line plus the two
        /// clones as the operation left them, or null when that combination gave no usable result.
        /// </summary>
        private Tuple<ICurve, ICurve, ICurve>[] _filletsChamfers;
        /// <summary>
        /// Slot of the candidate to apply; set by DrawOverlay on hover or directly when only one
        /// candidate is valid, null when none is chosen.
        /// </summary>
        private int? _filletChamferIndex;
        private Point3D _intersect;

        private double _radius;
        private Type type;
        
        /// <summary>
        /// Constructs a new state.
        /// </summary>
        /// <param name="type">Fillet or chamfer</param>
        public FilletChamferState(Type type)
        {
            this.type = type;
        }

        private Tuple<bool, bool> ToBinary(int i)
        {
            // Splits 0..3 into two flags, high bit first: 0 gives (false,false), 1 (false,true), 2
            // (true,false), 3 (true,true); the same mapping is used when computing and when
            // applying, so a slot index selects the same solution both times.
            return new Tuple<bool, bool>((i/2)%2 == 1, i%2 == 1);
        }
        
        private bool IsFillet()
        {
            return type == Type.Fillet;
        }
   
        private void AddFilletChamfer()
        {
            if (_filletChamferIndex != null)
            {
                var binary = ToBinary((int) _filletChamferIndex);
                // The dialog starts from the default size; cancelling resets the state without
                // changing the sketch.
                var userValue = new InputValue(Math.Abs((decimal)_radius), false, false);
                if (userValue.ShowDialog() != DialogResult.OK)
                {
                    Init();
                    return;
                }
                if (IsFillet())
                    State.Design.CurrentSketch.AddFillet(_c1, _c2, binary.Item1, binary.Item2, userValue.InputNumber );
                else
                    State.Design.CurrentSketch.AddChamfer(_c1, _c2, binary.Item1, binary.Item2, userValue.InputNumber);
            }
            // Runs whether or not a candidate was chosen, so a click with no highlighted candidate
            // simply restarts the operation.
            Init();
        }

        public override void OnMouseDown(MouseEventArgs mea)
        {
            if (IsDrawing)
            {
                AddFilletChamfer();
            }
            else
            {
                var ploc = mea.Location;
                var en = State.Design.GetEntityByPosition(ploc) as ICurve;
                if (en != null && State.Design.CurrentSketch.IsSketchEntity((Entity) en))
                {
                    if (_c1 == null)
                    {
                        UIMessage = "Click another curve";
                        _c1 = en;
                    }
                    else
                    {
                        _c2 = en;
                        ((Entity) _c1).Selected = false;
                        var intersections = Utility.Intersection(_c1, _c2);
                        // When the curves meet more than once the last intersection is used; no
                        // intersection resets the operation.
                        _intersect = intersections.LastOrDefault();
                        if (_intersect == null)
                        {
                            Init();
                        }
                        else
                        {
                            // Moves the intersection from the XY plane onto the sketch's drawing
                            // plane so it matches the previewed candidates.
                            _intersect.TransformBy(new Align3D(Plane.XY, State.Design.CurrentSketch.DrawingPlane));
                            // The default size is 2% of the shorter curve, e.g. lengths 50 and 20
                            // give 0.4; it sizes the candidates and is the dialog's starting
                            // value.
                            _radius = _c1.Length() < _c2.Length() ? _c1.Length()*0.02 : _c2.Length()*0.02;
                            ComputeFilletsChamfers();
                            var valid = _filletsChamfers.Where(f => f != null && f.Item1 != null).ToList();
                            if (!valid.Any())
                            {
                                Init();
                            }
                            else if (valid.Count() == 1)
                            {
                                // IndexOf recovers the slot number so AddFilletChamfer can rebuild
                                // the same boolean pair.
                                _filletChamferIndex = _filletsChamfers.ToList().IndexOf(valid.First());
                                AddFilletChamfer();
                            }
                            else
                            {
                                UIMessage = "Select the " + (IsFillet() ? "fillet" : "chamfer") + " position";
                                IsDrawing = true;
                                // Picking is turned off while the user chooses among several
                                // candidates.
                                State.Design.ActionMode = actionType.None;
                            }
                        }
                    }
                }

            }
            
        }

        public override void DrawOverlay()
        {
            // Cleared on every redraw, so the index stays set only while the cursor is inside a
            // candidate's sector.
            _filletChamferIndex = null;
            for (var i = 0; i < 4; i++)
            {
                if (_filletsChamfers[i] == null)
                    continue;
                var color = Color.OrangeRed;
                var arc = _filletsChamfers[i].Item1 as Arc;
                if (arc != null)
                {
                    // The sector is built in screen space from the start, end and mid points
                    // relative to the intersection; if the cursor direction falls inside it, this
                    // candidate is highlighted and recorded, and the first match wins. Chamfer
                    // lines below use the same test.
                    var sector = new CircularSector(State.Project(arc.StartPoint - _intersect).AsVector,
                        State.Project(arc.EndPoint - _intersect).AsVector, State.Project(arc.MidPoint - _intersect).AsVector);
                    if (sector.Contains(State.Project(mouseWorldLoc - _intersect).AsVector))
                    {
                        State.Design.Draw(_filletsChamfers[i].Item1, color: color);
                        State.Design.Draw(_filletsChamfers[i].Item2, color: color);
                        State.Design.Draw(_filletsChamfers[i].Item3, color: color);
                        _filletChamferIndex = i;
                        return;
                    }
                }
                var line = _filletsChamfers[i].Item1 as Line;
                if (line != null)
                {
                    var sector = new CircularSector(State.Project(line.StartPoint - _intersect).AsVector,
                        State.Project(line.EndPoint - _intersect).AsVector, State.Project(line.MidPoint - _intersect).AsVector);
                    if (sector.Contains(State.Project(mouseWorldLoc - _intersect).AsVector))
                    {
                        State.Design.Draw(_filletsChamfers[i].Item1, color: color);
                        State.Design.Draw(_filletsChamfers[i].Item2, color: color);
                        State.Design.Draw(_filletsChamfers[i].Item3, color: color);
                        _filletChamferIndex = i;
                        return;
                    }
                }
                
            }
        }

        private void ComputeFilletsChamfers()
        {
            for (int i = 0; i < 4; i++)
            {
                // Each slot works on fresh clones so the sketch curves are left untouched by the
                // trial operations.
                Entity e1 = (Entity) ((Entity) _c1).Clone();
                Entity e2 = (Entity) ((Entity) _c2).Clone();
                var binary = ToBinary(i);
                if (IsFillet())
                {
                    Arc arc;
                    // The last two flags are true only when the clone is an Arc or Line.
                    Curve.Fillet((ICurve) e1, (ICurve) e2, _radius, binary.Item1, binary.Item2, e1 is Arc || e1 is Line, e2 is Arc || e2 is Line, out arc);
                    // Arcs sweeping under 0.001 radians count as no solution and leave the slot
                    // null; chamfer lines shorter than 0.001 are dropped the same way below.
                    if (arc == null || arc.AngleInRadians < 0.001)
                        continue;
                    // The arc and both clones are aligned from the sketch plane to its drawing
                    // plane so they can be drawn as a preview.
                    arc.TransformBy(new Align3D(State.Design.CurrentSketch.Plane, State.Design.CurrentSketch.DrawingPlane));
                    e1.TransformBy(new Align3D(State.Design.CurrentSketch.Plane, State.Design.CurrentSketch.DrawingPlane));
                    e2.TransformBy(new Align3D(State.Design.CurrentSketch.Plane, State.Design.CurrentSketch.DrawingPlane));
                    _filletsChamfers[i] = new Tuple<ICurve, ICurve, ICurve>(arc, e1 as ICurve, e2 as ICurve);
                }
                else
                {
                    Line line;
                    Curve.Chamfer((ICurve) e1, (ICurve) e2, _radius, binary.Item1, binary.Item2, e1 is Arc || e1 is Line, e2 is Arc || e2 is Line, out line);
                    if (line == null || line.Length() < 0.001)
                        continue;
                    line.TransformBy(new Align3D(State.Design.CurrentSketch.Plane, State.Design.CurrentSketch.DrawingPlane));
                    e1.TransformBy(new Align3D(State.Design.CurrentSketch.Plane, State.Design.CurrentSketch.DrawingPlane));
                    e2.TransformBy(new Align3D(State.Design.CurrentSketch.Plane, State.Design.CurrentSketch.DrawingPlane));
                    _filletsChamfers[i] = new Tuple<ICurve, ICurve, ICurve>(line, e1 as ICurve, e2 as ICurve);
                }
            }
        }

        public override void DrawCursor()
        {
            if (_filletChamferIndex != null)
            {
                // While a candidate is highlighted, an arrow is drawn at the cursor pointing away
                // from the intersection in screen coordinates.
                State.Design.DrawArrow(mouseWorldLoc, (State.Design.WorldToScreen(mouseWorldLoc) - State.Design.WorldToScreen(_intersect)).AsVector, true, 4, 10, 2);
            }
            else
            {
                base.DrawCursor();
            }
        }

        public override void Stop()
        {
            State.Design.ActionMode = actionType.None;
            base.Stop();
        }

        public override void Init()
        {
            State.Design.ActionMode = actionType.SelectVisibleByPick;
            IsDrawing = false;
            _c1 = _c2 = null;
            // A fresh four-slot array is needed before DrawOverlay and ComputeFilletsChamfers
            // index it.
            _filletsChamfers = new Tuple<ICurve, ICurve, ICurve>[4];
            _filletChamferIndex = null;
            UIMessage = "Click a curve";
            base.Init();
        }
    }
}
