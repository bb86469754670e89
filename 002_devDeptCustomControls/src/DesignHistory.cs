/*
 * Keeps an ordered list of modelling features and replays them to rebuild one body, which is a
 * B-rep or a mesh depending on the license, and places that body in the design's current block.
 * Reload picks a start and end index and seeds the working body from the last feature before the
 * start that has a result. It refreshes each sketch's projected curves once, then runs each
 * feature on the body left by the one before, stopping at the first failure. Save writes the
 * features, sketch references, projections and plane-face links to XML, with each sketch in its
 * own file. Load reads them back in a fixed order: sketches, then features, then projections, then
 * face info. The static SketchesBySaveId map is filled while features are written and then read by
 * the projection and face-info writers.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Geometry.ConstraintSolver;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace devDept.CustomControls {
    public class DesignHistory {
        /// <summary>
        /// Working body passed along by Reload: each successful non-null feature result becomes the
        /// input of the next feature, and null means the first feature starts from nothing.
        /// </summary>
        private Entity _body;
        /// <summary>
        /// List order is the order Reload executes features in and the order Save writes them,
        /// which Load keeps by adding features back as they appear in the file.
        /// </summary>
        private List<FeatureBase> _features;
        /// <summary>
        /// Design whose current block loses the entities of the reload type and receives the
        /// rebuilt body.
        /// </summary>
        private Design _design;
        /// <summary>
        /// True unless the license is mesh-only; it decides whether features are treated as
        /// Feature&lt;Brep&gt; or Feature&lt;Mesh&gt;, so in Reload a feature of the other kind
        /// fails the direct cast and is reported through the catch block.
        /// </summary>
        private bool _brepAvailable => Utility.ProductEdition != licenseType.MeshOnly;
        #region DesignHistory definition

        // Root element for SketchDemo's history file
        private const string HISTORY_FILE_ROOT_ELEMENT = "SketchHistory";
        // Tracks creation date of history file on root element's attribute
        private const string HISTORY_CREATION_ATTRIBUTE = "Created";
        // Path to sketch file on sketch element's attribute
        private const string SKETCH_FILE_ATTRIBUTE = "file";
        // Feature type associated to main canvas plane on sketch element's attribute
        // (missing when associated to arbitrary plane)
        private const string MAIN_PLANE_ATTRIBUTE = "plane";

        // Root element for sketches collection
        private const string SKETCHES_ELEMENT = "Sketches";
        // Root element for projections collection
        private const string PROJECTIONS_ELEMENT = "Projections";
        // Root element for kept face info collection
        private const string FACEINFO_ELEMENT = "Faceinfo";
        // Projections: index of projected curve in sketch's CurveList
        private const string PROJ_INDEX_ATTRIBUTE = "ix";
        // Projections: index of source entity in original B-rep
        private const string PROJ_REF_INDEX_ATTRIBUTE = "refIx";
        // FaceInfo: index of PlaneFaceInfo source B-rep face
        private const string FACEINFO_REF_INDEX_ATTRIBUTE = "faceRefIx";
        // Projections: unique id of target sketch (associated by containing element)
        private const string PROJ_SKETCH_ATTRIBUTE = "sketch";
        // FaceInfo: unique id of target sketch (associated by containing element)
        private const string FACEINFO_SKETCH_ATTRIBUTE = "faceInfoSketch";
        // Projections: Item projections only, unique id of source sketch
        private const string PROJ_REF_SKETCH_ATTRIBUTE = "refSketch";

        #endregion

        #region AutoSave definition

        /// <summary>
        /// Block name used in the autosave file name; every AutoSave call sets it, including calls
        /// that do not write.
        /// </summary>
        private string _currentBlockName;
        /// <summary>
        /// The Nth call writes and the counter resets, so a rate of 3 would write on calls 3, 6 and
        /// 9; with 1, every call writes.
        /// </summary>
        private const int AUTOSAVE_RATE = 1; // Store on disk operation every Nth feature added
        private int _autoSaveCounter = 0;
        /// <summary>
        /// Stays null until AutosavePath first builds and creates the folder, then stays fixed for
        /// this instance.
        /// </summary>
        private string _logFolderPath;

        #endregion

        public DesignHistory(Design d)
        {
            _features = new List<FeatureBase>();
            _design = d;
            _logFolderPath = null;
        }

        public int FeaturesCount => _features.Count;

        /// <summary>
        /// Appends without checking for duplicates or links; the position in the list is the
        /// feature's replay position.
        /// </summary>
        public void AddFeature(FeatureBase feature)
        {
            _features.Add(feature);
        }

        /// <summary>
        /// Returns true when the source geometry of any projected curve changed. UserInput still
        /// re-syncs changed curves, SkipToTheEnd strips their projection data so they become plain
        /// sketch geometry, and KeepDragged leaves them untouched. Unchanged projections are always
        /// re-synced, and the regen mode is set in every case so the sketch is solved on its next
        /// regeneration.
        /// </summary>
        public static bool UpdateProjectedCurves(SketchEntity sketchEntity, Brep brep, skipActionType skipOnChange)
        {
            // Update sketch entities related to projections
            var regenNeeded = false;
            // The cast gives access to EntityData, where projected curves carry their
            // ProjectionInfo; curves without one are skipped.
            foreach (var entity in sketchEntity.CurveList.Cast<Entity>())
            {
                if (entity.EntityData is ProjectionInfo projection)
                {
                    var projSourceMod = projection.GetOriginalProjectedCurve(brep, out var modified);
                    // OR-accumulation, so a single changed projection is enough to report that a
                    // regeneration is needed.
                    regenNeeded |= modified;
                    if (modified)
                    {
                        switch (skipOnChange)
                        {
                            case skipActionType.UserInput:
                                // nop
                                break;
                            case skipActionType.SkipToTheEnd:
                                entity.EntityData = null;
                                continue;
                            case skipActionType.KeepDragged:
                                continue;
                        }
                    }

                    // Brep-edge projections pass their patch index; every other projection kind
                    // passes 0.
                    SketchEntity.SynchProjectedCurve(sketchEntity, projSourceMod, entity,
                        projection is ProjectionInfoBrepEdge infoBrepEdge ? infoBrepEdge.PatchIndex : 0);
                }
            }

            sketchEntity.RegenMode = regenType.SolveConstrainsAndSynchSketchEntity;
            return regenNeeded;
        }

        public delegate DialogResult RequestInputOnChanges(FeatureBase changedFeature);
        /// <summary>
        /// Returns true only when no feature was flagged. Each flag is followed by a break, so
        /// wrongFeatures holds at most one entry. fromFeature takes precedence over lastFeature.
        /// With neither given, execution starts just after the last feature that has a result,
        /// seeded with that result. For example, with five features where indexes 0 to 2 have
        /// results, features 3 and 4 run on feature 2's body. If no feature has a result, all
        /// features run, starting from a null body.
        /// </summary>
        public bool Reload(Type t, out Tuple<FeatureBase, string>[] wrongFeatures, FeatureBase fromFeature, FeatureBase lastFeature, bool lastFeatureIncluded ,RequestInputOnChanges requestInputOnChanges = null)
        {
            var wrong = new List<Tuple<FeatureBase, string>>(_features.Count);

            // Every entity's selection is overwritten here: only entities of type t end up
            // selected, and those are then deleted, so the old result body does not stay beside
            // the new one.
            _design.CurrentBlock.Entities.ForEach(ent => ent.Selected = t.IsInstanceOfType(ent));
            _design.CurrentBlock.Entities.DeleteSelected();

            bool executeSuccessFull = true;
            int fromExec = 0;
            int toExec = _features.Count;
            _body = null;

            if (fromFeature != null)
            {
                // fromFeature must be in the list; execution runs from it to the end, seeded with
                // the last earlier feature's result.
                fromExec = _features.IndexOf(fromFeature);
                var previousFeatureHasResult = _features.Take(fromExec).LastOrDefault(x => x.HasResult());
                _body = (previousFeatureHasResult as Feature<Brep>)?.Result ??
                    (previousFeatureHasResult as Feature<Mesh>)?.Result as Entity;
            }
            else if (lastFeature != null)
            {
                // Execution runs from index 0 up to lastFeature, or through it when
                // lastFeatureIncluded is true; the body is seeded from the last feature with a
                // result within that range.
                toExec = _features.IndexOf(lastFeature);
                if (lastFeatureIncluded)
                {
                    toExec++;
                }
                var previousFeatureHasResult = _features.Take(toExec).LastOrDefault(x => x.HasResult());
                _body = (previousFeatureHasResult as Feature<Brep>)?.Result ??
                        (previousFeatureHasResult as Feature<Mesh>)?.Result as Entity;
            }
            else if (FeaturesCount > 0)
            {
                var lastFeatureHasResult = _features.LastOrDefault(x => x.HasResult());
                fromExec = lastFeatureHasResult == null ? 0 : _features.IndexOf(lastFeatureHasResult) + 1;
                _body = (lastFeatureHasResult as Feature<Brep>)?.Result ??
                        (lastFeatureHasResult as Feature<Mesh>)?.Result as Entity;
            }

            // A sketch shared by several features has its projections refreshed only on its first
            // feature during this reload.
            var processedSketchEntities = new HashSet<SketchEntity>(_features.Count);

            for (var j = fromExec; j < toExec; j++)
            {
                var currentFeature = _features[j];
                var defaultSkipOnChange = skipActionType.UserInput;

                try
                {
                    var featureSketchEntity = (currentFeature as SketchFeature<Brep>)?.SketchEntity ??
                        (currentFeature as SketchFeature<Mesh>)?.SketchEntity;
                    if (featureSketchEntity != null)
                    {
                        var regenNeeded = false;
                        if (!processedSketchEntities.Contains(featureSketchEntity))
                        {
                            if (_brepAvailable)
                                regenNeeded = UpdateProjectedCurves(featureSketchEntity, _body as Brep, skipActionType.KeepDragged);
                            processedSketchEntities.Add(featureSketchEntity);
                        }

                        if (regenNeeded)
                        {
                            // The changed sketch must solve before the user is asked; a solver
                            // failure stops the reload at this feature.
                            if (featureSketchEntity.Sketch.Solve() != Sketch.SolveResult.Succeeded)
                            {
                                wrong.Add(new Tuple<FeatureBase, string>(currentFeature, "Cannot solve the system."));
                                executeSuccessFull = false;
                                break;
                            }

                            // Request user input
                            var dlgResult =
                                requestInputOnChanges == null ? DialogResult.No : requestInputOnChanges(_features[j]);
                            if (dlgResult == DialogResult.No)
                            {
                                wrong.Add(new Tuple<FeatureBase, string>(currentFeature,
                                    "User stopped the reconstruction due to a change in the history."));
                                executeSuccessFull = false;
                                break;
                            }

                            // Cancel makes the feature skip changes through to the end; every
                            // answer other than No or Cancel keeps UserInput.
                            if (dlgResult == DialogResult.Yes)
                                defaultSkipOnChange = skipActionType.UserInput;
                            else if (dlgResult == DialogResult.Cancel)
                                defaultSkipOnChange = skipActionType.SkipToTheEnd;
                        }
                    }

                    bool exec;
                    Entity newBody;
                    if (_brepAvailable)
                    {
                        var featureBr = (Feature<Brep>) currentFeature;
                        exec = featureBr.Execute(_body as Brep, defaultSkipOnChange);
                        newBody = featureBr.Result;
                    }
                    else
                    {
                        var featureM = (Feature<Mesh>) currentFeature;
                        exec = featureM.Execute(_body as Mesh, defaultSkipOnChange);
                        newBody = featureM.Result;
                    }
                    if (exec)
                    {
                        // Breaks make executeSuccessFull always true here; a feature that succeeds
                        // with a null result leaves the previous body in place for the next
                        // feature.
                        if (executeSuccessFull && newBody != null)
                        {
                            _body = newBody;
                        }
                    }
                    else
                    {
                        wrong.Add(new Tuple<FeatureBase, string>(currentFeature, "Failed execution."));
                        executeSuccessFull = false;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    wrong.Add(new Tuple<FeatureBase, string>(currentFeature, ex.Message));
                    executeSuccessFull = false;
                    break;
                }
            }
            // The last body reached is placed in the block even when a later feature failed; it is
            // drawn in dim gray unless it is coloured by layer.
            if (_body != null)
            {
                _body.Selected = false;
                if (_body.ColorMethod == colorMethodType.byLayer)
                    _design.CurrentBlock.Entities.Add(_body);
                else
                    _design.CurrentBlock.Entities.Add(_body, System.Drawing.Color.DimGray);
            }

            wrongFeatures = wrong.ToArray();
            var result = wrongFeatures.Length == 0;
            return result;
        }

        public FeatureBase[] Features
        {
            get
            {
                // Returns a copy, so callers cannot reorder or change the list, although the
                // feature objects themselves are shared.
                return _features.ToArray();
            }
        }

        /// <summary>
        /// True when any sketch feature of the current kind holds this exact sketch entity.
        /// </summary>
        public bool NeedToReload(SketchEntity sketch)
        {
            return _features.Count(item => _brepAvailable
                ? item is SketchFeature<Brep> && ((SketchFeature<Brep>) item).SketchEntity == sketch
                : item is SketchFeature<Mesh> && ((SketchFeature<Mesh>) item).SketchEntity == sketch) > 0;
        }

        /// <summary>
        /// Splices the feature out of the chain: the first feature that points to it is re-pointed
        /// to its predecessor. With A←B←C, removing B makes C point to A. Only the first such
        /// feature is re-linked.
        /// </summary>
        public void RemoveFeature(FeatureBase feature)
        {
            var featureToRemove = _features.FirstOrDefault(x => x.PreviousFeature != null && x.PreviousFeature.Equals(feature));
            featureToRemove?.SetPreviousFeature(feature.PreviousFeature);

            _features.Remove(feature);
        }

        public void RemoveFeatureBySketch(SketchEntity sketch)
        {
            // Only the first sketch feature using this sketch is removed and spliced out; nothing
            // happens if none matches.
            var featureToRemove = _features.FirstOrDefault(f => _brepAvailable
                ? f is SketchFeature<Brep> && ((SketchFeature<Brep>)f).SketchEntity == sketch
                : f is SketchFeature<Mesh> && ((SketchFeature<Mesh>) f).SketchEntity == sketch);
            if (featureToRemove != null)
            {
                var featureToReConnect = _features.FirstOrDefault(x => x.PreviousFeature != null && x.PreviousFeature.Equals(featureToRemove));
                featureToReConnect?.SetPreviousFeature(featureToRemove.PreviousFeature);

                _features.Remove(featureToRemove);
            }
        }

        public bool Contains(FeatureBase feature)
        {
            return _features.Contains(feature);
        }

        /// <summary>
        /// Returns the newest feature of a SketchFeature subclass, excluding the exact
        /// SketchFeature type, or a plane feature other than PlaneMain. In B-rep mode, mirror and
        /// imported features also qualify. Returns null if none matches.
        /// </summary>
        public FeatureBase GetLastAddedFeature()
        {
            return _brepAvailable
                ? _features.FindLast(feature =>
                    !(feature is PlaneMain<Brep>) &&
                    feature.GetType() != typeof (SketchFeature<Brep>) &&
                    (feature is SketchFeature<Brep> || feature is MirrorFeature<Brep> ||
                     feature is Imported<Brep> || feature is PlaneFeature<Brep>))
                : _features.FindLast(feature =>
                    !(feature is PlaneMain<Mesh>) &&
                    feature.GetType() != typeof (SketchFeature<Mesh>) &&
                    (feature is SketchFeature<Mesh> || feature is PlaneFeature<Mesh>));
        }

        public void Clear()
        {
            _features.Clear();
        }

        public bool IsReferenced(FeatureBase feature)
        {
            // Uses reference comparison, so only this exact instance counts as a predecessor.
            return _features.Any(featureItem => ReferenceEquals(featureItem.PreviousFeature, feature));
        }

        /// <summary>
        /// Skips callingFeature itself, so a feature can ask whether any other feature still uses
        /// its sketch.
        /// </summary>
        public bool IsReferenced(SketchEntity sketch, FeatureBase callingFeature)
        {
            return _features.Any(featureItem => !ReferenceEquals(featureItem, callingFeature) &&
                                                (_brepAvailable
                                                    ? (featureItem as SketchFeature<Brep>)?.SketchEntity == sketch
                                                    : (featureItem as SketchFeature<Mesh>)?.SketchEntity == sketch));
        }

        /// <summary>
        /// Returns the first feature of type Feature&lt;T&gt; whose result matches the body, or
        /// null.
        /// </summary>
        public Feature<T> GetFeatureFromBody<T>(T body) where T : Entity
        {
            return (
                from featureItem in _features
                let match = featureItem as Feature<T>
                where match != null && match.Result != null && match.Result == body
                select match
            ).FirstOrDefault();
        }

        public SketchFeature<T> GetFeatureFromSketch<T>(SketchEntity sketch) where T : Entity
        {
            return (
                from featureItem in _features
                let match = featureItem as SketchFeature<T>
                where match != null && match.SketchEntity == sketch
                select match
            ).FirstOrDefault();
        }

        /// <summary>
        /// Nothing is written if the dialog is not confirmed.
        /// </summary>
        public void Save()
        {
            using (var dlg = new SaveFileDialog())
            {
                dlg.Filter = "XML History files|*.xml";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Save(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// Maps each saved sketch entity to the id written in the file. Each Save recreates it,
        /// AddSketchAsXmlElement fills it while features are written, and the projection and
        /// face-info writers read it. Being static, it is shared by all instances.
        /// </summary>
        public static Dictionary<SketchEntity, string> SketchesBySaveId { get; private set; }

        public void Save(string filePath)
        {
            string outputFolder = Path.GetDirectoryName(filePath);

            var xmlDocument = new XmlDocument();

            var root = xmlDocument.CreateElement(HISTORY_FILE_ROOT_ELEMENT);

            var creationStamp = xmlDocument.CreateAttribute(HISTORY_CREATION_ATTRIBUTE);
            // Local-time stamp with a two-digit year; Load does not read it.
            creationStamp.Value = DateTime.Now.ToString("MM-dd-yy HH:mm:ss");
            root.Attributes.Append(creationStamp);

            xmlDocument.AppendChild(root);

            var sketchesElement = xmlDocument.CreateElement(SKETCHES_ELEMENT);
            root.AppendChild(sketchesElement);

            // Note: filter could shakily break in future when adding new release of SketchFeature subclasses..
            var sketchFeatureType = _brepAvailable ? typeof(SketchFeature<Brep>) : typeof (SketchFeature<Mesh>);
            // The count only sets the initial capacity and counts features of the exact
            // sketch-feature type.
            SketchesBySaveId =
                new Dictionary<SketchEntity, string>(_features.Count(f => f.GetType() == sketchFeatureType));

            for (int i = 0; i < _features.Count; i++)
            {
                // Features of the other kind, and features whose AsXmlElement returns null,
                // produce no element.
                var element = _brepAvailable
                    ? (_features[i] as Feature<Brep>)?.AsXmlElement(xmlDocument, sketchesElement, outputFolder)
                    : (_features[i] as Feature<Mesh>)?.AsXmlElement(xmlDocument, sketchesElement, outputFolder);

                if (element != null)
                    root.AppendChild(element);
            }

            // Projections are written after the features because the sketch ids they refer to
            // exist only once the features have been written.
            var projections = xmlDocument.CreateElement(PROJECTIONS_ELEMENT);
            root.AppendChild(projections);

            AddProjectionsAsXmlElement(xmlDocument, projections);

            // Face info is written only in B-rep mode, and Load reads it only when T is Brep.
            if (_brepAvailable)
            {
                var facesInformation = xmlDocument.CreateElement(FACEINFO_ELEMENT);
                root.AppendChild(facesInformation);

                AddFaceInfoAsXmlElement(xmlDocument, facesInformation);
            }
            xmlDocument.Save(filePath);
        }

        /// <summary>
        /// For each saved sketch whose EntityData is a PlaneFaceInfo, writes an element named after
        /// that runtime type, holding the source face index and the sketch id.
        /// </summary>
        private void AddFaceInfoAsXmlElement(XmlDocument doc, XmlElement planeFaceInfo)
        {
            foreach (var sketch in SketchesBySaveId.Keys)
            {
                if (sketch.EntityData is PlaneFaceInfo tracking)
                {
                    var node = doc.CreateElement(tracking.GetType().Name);

                    var index = doc.CreateAttribute(FACEINFO_REF_INDEX_ATTRIBUTE);
                    index.Value = tracking.Index.ToString();
                    node.Attributes.Append(index);

                    var sketchId = doc.CreateAttribute(FACEINFO_SKETCH_ATTRIBUTE);
                    sketchId.Value = SketchesBySaveId[sketch];
                    node.Attributes.Append(sketchId);

                    planeFaceInfo.AppendChild(node);
                }
            }
        }

        /// <summary>
        /// For each projected curve in each saved sketch, writes an element named after the
        /// ProjectionInfo runtime type, which Load passes back to ProjectionInfo.Create. It holds
        /// the curve's position in CurveList (the third curve gives ix="2"), the source index and
        /// the owning sketch id.
        /// </summary>
        private static void AddProjectionsAsXmlElement(XmlDocument doc, XmlElement projections)
        {
            foreach (var sketch in SketchesBySaveId.Keys)
            {
                for (int i = 0; i < sketch.CurveList.Count; i++)
                {
                    var entity = (Entity) sketch.CurveList[i];
                    if (entity.EntityData is ProjectionInfo projection)
                    {
                        var node = doc.CreateElement(projection.GetType().Name);

                        var index = doc.CreateAttribute(PROJ_INDEX_ATTRIBUTE);
                        index.Value = i.ToString();
                        node.Attributes.Append(index);

                        var refIndex = doc.CreateAttribute(PROJ_REF_INDEX_ATTRIBUTE);
                        refIndex.Value = projection.Index.ToString();
                        node.Attributes.Append(index);
                        node.Attributes.Append(refIndex);

                        var sketchId = doc.CreateAttribute(PROJ_SKETCH_ATTRIBUTE);
                        sketchId.Value = SketchesBySaveId[sketch];
                        node.Attributes.Append(sketchId);

                        if (projection is ProjectionInfoSketchItem info)
                        {
                            var refSketchAttribute = doc.CreateAttribute(PROJ_REF_SKETCH_ATTRIBUTE);
                            // An item projection refers to another sketch, found among the saved
                            // ones by its Sketch; First throws InvalidOperationException if that
                            // sketch was not saved.
                            refSketchAttribute.Value = SketchesBySaveId[SketchesBySaveId.Keys.First(x => x.Sketch == info.Sketch)];
                            node.Attributes.Append(refSketchAttribute);
                        }

                        projections.AppendChild(node);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one sketch element with its id, its file name and, when a plane feature is given,
        /// that plane's full type name, which Load resolves with Type.GetType. It also writes the
        /// sketch file itself. The id is the sketch entity's hash code as text and only links
        /// elements within this history file.
        /// </summary>
        internal static void AddSketchAsXmlElement(XmlDocument doc, XmlElement sketches, string elementTag,
            SketchEntity sketch, FeatureBase planeFeature, string sketchFileName, string outputFolder)
        {
            string saveId = sketch.GetHashCode().ToString();

            var element = doc.CreateElement(elementTag);

            var id = doc.CreateAttribute("id");
            id.Value = saveId;

            SketchesBySaveId[sketch] = saveId;

            var file = doc.CreateAttribute(SKETCH_FILE_ATTRIBUTE);
            file.Value = sketchFileName;

            if (planeFeature != null)
            {
                var plane = doc.CreateAttribute(MAIN_PLANE_ATTRIBUTE);
                plane.Value = planeFeature.GetType().FullName;
                element.Attributes.Append(plane);
            }

            element.Attributes.Append(id);
            element.Attributes.Append(file);
            sketches.AppendChild(element);

            // The stored name is relative, so Load finds the file by resolving the same name
            // against the history file's folder.
            sketch.Write(Path.Combine(outputFolder, sketchFileName), Formatting.Indented);
        }

        /// <summary>
        /// Returns null, and null sketches, when the dialog is not confirmed.
        /// </summary>
        public static DesignHistory Load<T>(Design design, out SketchEntity[] sketchEntities) where T : Entity
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = "XML History files|*.xml";
                dlg.Multiselect = false;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return Load<T>(dlg.FileName, design, out sketchEntities);
                }
                sketchEntities = null;
                return null;
            }
        }

        /// <summary>
        /// Builds a new history from the file. Sketches are restored first so that features,
        /// projections and face info can refer to them by id. sketchEntities returns the restored
        /// sketches in file order.
        /// </summary>
        public static DesignHistory Load<T>(string fileName, Design design, out SketchEntity[] sketchEntities) where T : Entity
        {
            var history = new DesignHistory(design);

            string sourceFolder = Path.GetDirectoryName(fileName);

            var xmlDocument = new XmlDocument();

            using (var xmlFile = new XmlTextReader(fileName))
            {
                // A null resolver stops the reader from fetching external resources that the XML
                // refers to.
                xmlFile.XmlResolver = null;
                xmlFile.Read();
                xmlDocument.Load(xmlFile);
            }

            var root = xmlDocument.DocumentElement;
            // The file must contain a Sketches element; otherwise reading its children fails.
            var sketchesElement = (XmlElement) root.GetElementsByTagName(SKETCHES_ELEMENT)[0];
            var restoreEntitySketches = sketchesElement.ChildNodes;

            #region Restore references to the history's sketches collection

            var sketchEntityById = new Dictionary<string, SketchEntity>(restoreEntitySketches.Count);
            var sketchEntitiesList = new List<SketchEntity>(root.ChildNodes.Count);

            foreach (XmlElement sketch in restoreEntitySketches)
            {
                string sketchFile = sketch.Attributes[SKETCH_FILE_ATTRIBUTE].Value;

                // Throws XmlException if the referenced sketch file would lie outside the history
                // file's folder.
                var filePath = ResolveInFolder(sourceFolder, sketchFile);

                var chain = new Sketch();
                chain.Read(filePath);

                var sketchEntity = new SketchEntity(chain);

                PlaneFeature<T> planeEntity = null;
                var planeAttribute = sketch.GetAttribute(MAIN_PLANE_ATTRIBUTE);
                if (!string.IsNullOrEmpty(planeAttribute))
                {
                    // The plane attribute must name a type that exists and derives from
                    // PlaneFeature<T>; anything else raises XmlException.
                    var planeType = Type.GetType(planeAttribute);
                    if (planeType == null || !typeof(PlaneFeature<T>).IsAssignableFrom(planeType))
                        throw new XmlException($"Unexpected plane type '{planeAttribute}'.");
                    planeEntity = (PlaneFeature<T>) Activator.CreateInstance(planeType);
                }

                // If two sketch elements share an id, the later one wins in the lookup, but both
                // are still returned in the list.
                sketchEntityById[sketch.GetAttribute("id")] = sketchEntity;
                sketchEntitiesList.Add(sketchEntity);
            }

            var featuresById = new Dictionary<string, Feature<T>>(root.ChildNodes.Count);
            var sketchEntitiesByFeature = new Dictionary<Feature<T>, SketchEntity>(root.ChildNodes.Count);

            XmlElement projections = null;
            XmlElement facesInformation = null;
            foreach (XmlElement element in root.ChildNodes)
            {
                if (element.Name == SKETCHES_ELEMENT)
                {
                    // Sketches already restored at start
                }
                else if (element.Name == PROJECTIONS_ELEMENT)
                {
                    projections = element; // Save for later
                }
                else if (element.Name == FACEINFO_ELEMENT)
                {
                    facesInformation = element; // Save for later
                }
                else
                {
                    // Each remaining element is a feature; the lookup maps let it resolve its
                    // sketches and the features it refers to.
                    var feature = Feature<T>.FromXmlElement(
                        element, sourceFolder, sketchEntityById,
                        featuresById, sketchEntitiesByFeature,
                        sketchEntitiesList);
                    // Loading newly created features sequentially
                    // preserves the chain of PreviousFeature references
                    history.AddFeature(feature);
                }
            }

            #endregion

            #region Reestablish projection from Sketch link

            // Runs after all features are read; a missing Projections element is allowed and
            // leaves curves without projection data.
            ReadProjections(projections, sketchEntityById);

            // Face info dependes on projections
            if (typeof(T) == typeof(Brep))
                ReadFaceInfo(facesInformation, sketchEntityById);

            #endregion

            // Return the collection of restored sketch entities
            sketchEntities = sketchEntitiesList.ToArray();

            return history;
        }

        /// <summary>
        /// Returns the absolute path only if it lies under the base folder, which defaults to the
        /// working directory. With base C:\hist, "..\x.sketch" resolves to C:\x.sketch and throws.
        /// Adding the separator stops a sibling such as C:\hist2 from passing the prefix check. The
        /// comparison ignores case.
        /// </summary>
        private static string ResolveInFolder(string baseFolder, string relativePath)
        {
            var fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            var fullPath = Path.GetFullPath(Path.Combine(fullBase, relativePath));
            var prefix = fullBase.EndsWith(Path.DirectorySeparatorChar.ToString())
                ? fullBase
                : fullBase + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                throw new XmlException($"Sketch file '{relativePath}' is outside the history folder.");
            return fullPath;
        }

        /// <summary>
        /// Sets the EntityData of the curve at position ix in its sketch to a ProjectionInfo built
        /// from the element name, refIx and, for item projections, the referenced sketch. A missing
        /// attribute throws NullReferenceException, a non-numeric value makes int.Parse throw, and
        /// an unknown id throws KeyNotFoundException.
        /// </summary>
        private static void ReadProjections(XmlElement projections, Dictionary<string, SketchEntity> sketchEntityById)
        {
            if (projections != null)
            {
                foreach (XmlElement projection in projections.ChildNodes)
                {
                    var indexAttribute = projection.Attributes[PROJ_INDEX_ATTRIBUTE];
                    var refIndexAttribute = projection.Attributes[PROJ_REF_INDEX_ATTRIBUTE];

                    int index = int.Parse(indexAttribute.Value);
                    int refIndex = int.Parse(refIndexAttribute.Value);

                    var sketchIdAttribute = projection.Attributes[PROJ_SKETCH_ATTRIBUTE];
                    var sketchRefIdAttribute = projection.Attributes[PROJ_REF_SKETCH_ATTRIBUTE];

                    string sketchId = sketchIdAttribute.Value;
                    string sketchRefId = sketchRefIdAttribute?.Value;

                    var sketchEntityItem = (Entity) sketchEntityById[sketchId].CurveList[index];

                    sketchEntityItem.EntityData = ProjectionInfo.Create(projection.Name, 
                        refIndex, 
                        string.IsNullOrEmpty(sketchRefId) ? null : sketchEntityById[sketchRefId].Sketch);
                }
            }
        }
        /// <summary>
        /// Replaces the whole EntityData of the target sketch entity with a PlaneFaceInfo holding
        /// the saved face index.
        /// </summary>
        private static void ReadFaceInfo(XmlElement facesInformation, Dictionary<string, SketchEntity> sketchEntityById)
        {
            if (facesInformation != null)
            {
                foreach (XmlElement faceInfo in facesInformation.ChildNodes)
                {
                    var refIndexAttribute = faceInfo.Attributes[FACEINFO_REF_INDEX_ATTRIBUTE];

                    int refIndex = int.Parse(refIndexAttribute.Value);

                    var sketchIdAttribute = faceInfo.Attributes[FACEINFO_SKETCH_ATTRIBUTE];

                    string sketchId = sketchIdAttribute.Value;

                    sketchEntityById[sketchId].EntityData = new PlaneFaceInfo(refIndex);
                }
            }
        }

        #region AutoSave functions

        /// <summary>
        /// On first use, builds a temp folder named from the date and the process's CPU-time ticks,
        /// creates it and reuses it afterwards. There is one file per block name, so later
        /// autosaves of the same block overwrite that file.
        /// </summary>
        private string AutosavePath
        {
            get
            {
                if (_logFolderPath == null)
                {
                    _logFolderPath = Path.Combine(Path.GetTempPath(),
                        $"Eyeshot_SketcherDemo_{DateTime.Today:yyyyMMdd}_{Process.GetCurrentProcess().TotalProcessorTime.Ticks}");
                    if (!Directory.Exists(_logFolderPath))
                    {
                        Directory.CreateDirectory(_logFolderPath);
                    }
                }

                return Path.Combine(_logFolderPath, "History_" + _currentBlockName + ".xml");
            }
        }

        /// <summary>
        /// Counts every call, but writes only when the count reaches AUTOSAVE_RATE.
        /// </summary>
        public void AutoSave(string currentBlockName)
        {
            _autoSaveCounter++;
            _currentBlockName = currentBlockName;

            if (_autoSaveCounter != AUTOSAVE_RATE) return;

            Save(AutosavePath);

            // Reset counter
            _autoSaveCounter = 0;
        }

        #endregion
    }
}
