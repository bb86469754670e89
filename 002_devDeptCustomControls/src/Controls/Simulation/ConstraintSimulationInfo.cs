/*
 * Keeps the selection state for constraint and edge-size commands in two static lists: the picked
 * sub-items (vertices, edges, faces or whole entities) and the Brep selections registered
 * alongside them. ReplaceSelection keeps the current list to one kind of item and
 * RegisterBrepsSelection maintains the Brep list, while ClearSelection empties both together with
 * the viewport selection. GetConstraintNeededInfo turns the current items into parallel arrays of
 * FEM node lookups, filter types and highlight entities for building constraint nodes, and the
 * GetCurrentSelection overloads and GetCurrentSelectedBreps let callers read the state back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

namespace devDept.CustomControls.Controls.Simulation
{
    internal static class ConstraintSimulationInfo
    {
        public static Eyeshot.Control.Simulation ConstraintSimulation;
        /// <summary>
        /// Picked items; after ReplaceSelection with new items they all share the type of the first
        /// new item.
        /// </summary>
        private static List<SelectedItem> _currentSelection = new List<SelectedItem>();
        private static List<SelectedItem> _brepsInSelection = new List<SelectedItem>();

        internal static bool NoFacesEdgesVerticesSelected()
        {
            // Also true for an empty selection.
            return _currentSelection.All(s => !(s is SelectedFace) && !(s is SelectedEdge) && !(s is SelectedVertex));
        }

        /// <summary>
        /// With completeClean the list is emptied; otherwise removed items are dropped only when
        /// their type matches the first stored entry. New items are always appended.
        /// </summary>
        internal static void RegisterBrepsSelection(List<SelectedItem> selected, List<SelectedItem> removed, bool completeClean = false)
        {
            if (completeClean)
                _brepsInSelection.Clear();
            else if (removed != null)
                foreach (SelectedItem si in removed)
                    if (_brepsInSelection.Count > 0 && si.GetType() == _brepsInSelection[0].GetType())
                        _brepsInSelection.Remove(si);
            _brepsInSelection.AddRange(selected);
        }

        internal static void ReplaceSelection(List<SelectedItem> newSelection, List<SelectedItem> removedSelection)
        {
            // Items of a different type from the incoming ones are dropped first, e.g. current
            // [edge a, edge b] with new [face c] leaves [face c]; an empty new list keeps
            // everything.
            if (newSelection.Count > 0)
            {
                Type newSelType = newSelection[0].GetType();
                for (int i = _currentSelection.Count - 1; i >= 0; i--)
                {
                    if (_currentSelection[i].GetType() != newSelType)
                    {
                        _currentSelection.RemoveAt(i);
                    }
                }
            }

            _currentSelection.AddRange(newSelection);
            // Removals are applied after the additions, so an item that is both added and removed
            // ends up absent.
            if (removedSelection != null)
                foreach (SelectedItem removed in removedSelection)
                    _currentSelection.Remove(removed);
        }

        internal static void ClearSelection()
        {
            _currentSelection.Clear();
            _brepsInSelection.Clear();
            // Also clears the viewport selection so it matches the emptied lists.
            SimulationUtils.Simulation.Entities.ClearSelection();
        }

        /// <summary>
        /// Fills six parallel arrays with one slot per current item; returns false on an empty
        /// selection or as soon as an item is not on a Brep, leaving the arrays partly filled.
        /// </summary>
        internal static bool GetConstraintNeededInfo(bool vertexIsValid, bool edgeIsValid, bool faceIsValid, out SimulationNode.FemNodeOperationDelegate[] femOperations, out selectionFilterType[] filterTypes, out Brep[] selectedBreps, out Entity[] entitiesForSelection, out string[] selectedItemTypes, out int[] selectedItemsIx)
        {
            selectedBreps = null;
            femOperations = null;
            filterTypes = null;
            entitiesForSelection = null;
            selectedItemTypes = null;
            selectedItemsIx = null;
            int[] selIxs = null;

            if (_currentSelection.Count > 0)
            {
                selectedBreps = new Brep[_currentSelection.Count];
                femOperations = new SimulationNode.FemNodeOperationDelegate[_currentSelection.Count];
                filterTypes = new selectionFilterType[_currentSelection.Count];
                entitiesForSelection = new Entity[_currentSelection.Count];
                selectedItemTypes = new string[_currentSelection.Count];
                selectedItemsIx = new int[_currentSelection.Count];
                // selIxs refers to the same array, so it reads the index just written for slot i.
                selIxs = selectedItemsIx;

                for (int i = 0; i < _currentSelection.Count; i++)
                {
                    SelectedItem currentSelItem = _currentSelection[i];
                    selectedBreps[i] = currentSelItem.Item as Brep;
                    if (selectedBreps[i] == null) return false;
                    // Declared inside the loop so each lambda captures its own Brep instead of the
                    // last one.
                    Brep locBrep = selectedBreps[i];

                    if ((currentSelItem is SelectedVertex) && vertexIsValid)
                    {
                        SelectedVertex svertex = currentSelItem as SelectedVertex;
                        selectedItemsIx[i] = svertex.Index;
                        selectedItemTypes[i] = "Vertex";
                        // The delegate receives the item index when it runs rather than using the
                        // captured one; ConstraintNode passes the stored index.
                        femOperations[i] = (fm, nodeIx) => fm.GetNodesByVertex(nodeIx, locBrep);
                        filterTypes[i] = selectionFilterType.Vertex;
                        entitiesForSelection[i] = new Point(locBrep.Vertices[selIxs[i]], 5);
                    }
                    else if ((currentSelItem is SelectedEdge) && edgeIsValid)
                    {
                        SelectedEdge sedge = currentSelItem as SelectedEdge;
                        selectedItemsIx[i] = sedge.Index;
                        selectedItemTypes[i] = "Edge";
                        femOperations[i] = (fm, edgeIx) => fm.GetNodesByEdge(edgeIx, locBrep);
                        filterTypes[i] = selectionFilterType.Edge;
                        entitiesForSelection[i] = locBrep.Edges[selIxs[i]].Curve.GetNurbsForm();
                        entitiesForSelection[i].LineWeightMethod = colorMethodType.byEntity;
                        entitiesForSelection[i].LineWeight = 5;
                        entitiesForSelection[i].Regen(0.1);
                    }
                    else if ((currentSelItem is SelectedFace) && faceIsValid)
                    {
                        SelectedFace sface = currentSelItem as SelectedFace;
                        selectedItemsIx[i] = sface.Index;
                        selectedItemTypes[i] = "Face";
                        femOperations[i] = (fm, faceIx) => fm.GetNodesByFace(faceIx, locBrep);
                        filterTypes[i] = selectionFilterType.Face;
                        entitiesForSelection[i] = locBrep.Faces[selIxs[i]].Tessellation.ConvertToMesh(0, 0, Mesh.natureType.Plain);
                        entitiesForSelection[i].Regen(0.1);
                    }
                    else
                    {

                        // Whole entities, and sub-items whose kind the caller marked invalid, fall
                        // here: the index stays 0 and the node lookup returns null.
                        selectedItemTypes[i] = "Entity";
                        femOperations[i] = (fm, faceIx) => null;
                        filterTypes[i] = selectionFilterType.Entity;
                        entitiesForSelection[i] = locBrep.ConvertToMesh(0,0,Mesh.natureType.Smooth,true);
                        entitiesForSelection[i].Regen(0.1);
                    }
                }

                return femOperations.All(fo => fo != null);
            }

            return false;
        }

        /// <summary>
        /// Succeeds only when exactly one item is selected; for T of Entity any whole-entity
        /// selection counts, and for other types the item must be a T.
        /// </summary>
        internal static bool GetCurrentSelection<T>(out T currentSelection)
            where T : class
        {
            currentSelection = null;

            if (_currentSelection.Count == 1)
            {
                SelectedItem csel = _currentSelection[0];
                bool valid = false;
                if (typeof(T) == typeof(Entity))
                {
                    valid = !(csel is SelectedFace) && !(csel is SelectedEdge) && !(csel is SelectedVertex);
                }
                else
                {
                    valid = csel is T;
                }

                if (valid)
                {
                    currentSelection = csel as T;

                    // When the selection object itself is not a T, its underlying Item is tried,
                    // e.g. T of Brep yields the selected Brep.
                    if (currentSelection == null)
                        currentSelection = (csel.Item) as T;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns every item of type T and succeeds when there is at least one; items of other
        /// types are ignored.
        /// </summary>
        internal static bool GetCurrentSelection<T>(out T[] currentSelection)
            where T : class
        {
            currentSelection = _currentSelection.OfType<T>().ToArray();
            return (currentSelection.Length > 0);
        }

        internal static Brep[] GetCurrentSelectedBreps()
        {
            // Cast throws when a registered item does not wrap a Brep.
            return _brepsInSelection.Select(bs => bs.Item).Cast<Brep>().ToArray();
        }
    }
}
