/*
 * Drives a sample browser. It gathers every type tagged with the sample attribute from the loaded
 * assemblies and fills an owner-drawn list box, greying out entries the product edition does not
 * cover. On selection it either builds the chosen control inside a target container or runs a
 * console program by reflection. Shared state lives in static fields, so Init must set the parent
 * form and container, and InitWriter the console box, before a selection is handled. After each
 * load the window title is rebuilt, and a description with video links is fetched from a web
 * service and shown as RTF.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Geometry;

namespace devDept.CustomControls.LoadableSamples
{
    public static class SampleSelectorUtility
    {
        /// <summary>
        /// Holds the last entry handled by the sample and demo lists; its name is compared so that
        /// reselecting the same name does nothing.
        /// </summary>
        static SampleListEntry _prevItemIndex;

        static Sample[] _samples;
        static Form _parent;
        static Control _targetContainer;
        static ListBox _listBox;
        static RichTextBox _descriptionTextBox;
        static TextWriter _writer;
        static TextBox _txtConsole;

        #region Initialization

        /// <summary>
        /// For samples that load into the container; typing in the search box refilters the list.
        /// </summary>
        public static void InitializeSampleList(ListBox listBox, TextBox searchTextBox, RichTextBox descriptionTextBox)
        {
            InitializeItemList(listBox, descriptionTextBox);
            listBox.SelectedValueChanged += SampleListBox_SelectedValueChanged;
            searchTextBox.TextChanged += SearchTextBoxOnTextChanged;
        }

        /// <summary>
        /// Has no search box, and its descriptions and titles are keyed by the entry name plus
        /// "Demo".
        /// </summary>
        public static void InitializeDemoList(ListBox listBox, RichTextBox descriptionTextBox)
        {
            InitializeItemList(listBox, descriptionTextBox);
            listBox.SelectedValueChanged += DemoListBox_SelectedValueChanged;
        }

        public static void InitializeConsoleList(ListBox listBox, TextBox searchTextBox, RichTextBox descriptionTextBox)
        {
            InitializeItemList(listBox, descriptionTextBox);
            listBox.SelectedValueChanged += ConsoleListBox_SelectedValueChanged;
            searchTextBox.TextChanged += SearchTextBoxOnTextChanged;
        }

        /// <summary>
        /// Each call replaces the shared list and description box and rescans the assemblies, so
        /// only the last initialized list is driven.
        /// </summary>
        static void InitializeItemList(ListBox listBox, RichTextBox descriptionTextBox)
        {
            _listBox = listBox;
            _descriptionTextBox = descriptionTextBox;
            _descriptionTextBox.LinkClicked += _descriptionTextBox_LinkClicked;
            listBox.DrawMode = DrawMode.OwnerDrawVariable;
            listBox.MeasureItem += ListBox_MeasureItem;
            listBox.DrawItem += ListBox_DrawItem;

            // Only assemblies already loaded at this point are scanned, and one whose types cannot
            // be read is skipped instead of failing the scan; a type with two attributes yields
            // two samples that share the type.
            _samples =
                AppDomain.CurrentDomain.GetAssemblies()
                    .SelectMany(a =>
                    {
                        try { return a.GetTypes(); }
                        catch (Exception) { return new Type[0]; }
                    })
                    .Where(t => t.GetCustomAttributes(typeof(EyeshotSample), false).Length > 0)
                    .SelectMany(t => t.GetCustomAttributes(typeof(EyeshotSample), false).Select(x => new { attr = (EyeshotSample)x, type = t }))
                    .Select(pair => new Sample(pair.attr.Name, pair.attr.LicenseType, pair.attr.Renderer, pair.type))
                    .ToArray();

            // A null filter lists every sample.
            FiltersListBox(null);
        }

        #endregion

        #region Renderers
        static void ListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The index comes from the event; the list can fire draw with -1 when empty, and
            // then there is no entry to paint.
            if (e.Index < 0) return;
            // Disabled entries stay listed but are painted grey; the selection colour takes
            // precedence over that.
            var isEnabled = ((SampleListEntry)_listBox.Items[e.Index]).IsEnabled(out _);

            var foregroundBrush = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemBrushes.HighlightText :
                isEnabled ? SystemBrushes.ControlText : SystemBrushes.GrayText;

            e.DrawBackground();
            e.Graphics.DrawString(_listBox.Items[e.Index].ToString(), e.Font, foregroundBrush, e.Bounds);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Every entry is one font line tall.
        /// </summary>
        static void ListBox_MeasureItem(object sender, MeasureItemEventArgs e) { e.ItemHeight = _listBox.Font.Height; }
        #endregion

        #region Search

        static void SearchTextBoxOnTextChanged(object sender, EventArgs e) { FiltersListBox(((TextBox)sender).Text); }

        #endregion

        #region Load

        static void SampleListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // An empty result means nothing new was loaded (no item, the same name as before, or a
            // license refusal), so the title and description stay as they are.
            string description = LoadSelectedItem(sender);

            // sample loaded correctly
            if (description != "")
            {
                SetTitle(description);
                SetDescription(description);
            }
        }

        private static string LoadSelectedItem(object sender)
        {
            ListBox list = (ListBox)sender;
            SampleListEntry item = (SampleListEntry)list.SelectedItem;
            string description = "";

            if (item != null && item.Name != _prevItemIndex?.Name)
            {
                // Recorded before the license check, so a refused entry also counts as handled
                // until another name is picked.
                _prevItemIndex = item;
                if(!item.IsEnabled(out var requiredEdition))
                {
                    MessageBox.Show($"Not available in this edition. Requires {requiredEdition} license.", "Licensing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return "";
                }

                // Only a sample control in the first slot is disposed; Load then clears the
                // container.
                if (_targetContainer.Controls.Count > 0 && _targetContainer.Controls[0] is SampleControl control)
                    control.Dispose();

                // Load returns the entry name, which becomes the key for the title and
                // description.
                description = item.Load(_targetContainer);
            }

            return description;
        }

        private static void DemoListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            var sampleName = LoadSelectedItem(sender);
            if (sampleName != "")
            {
                // The key gets "Demo" appended with no separator, so "Spin" becomes "SpinDemo".
                SetTitle(sampleName + "Demo");
                SetDescription(sampleName + "Demo");
            }
        }

        public static void ConsoleListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            SampleListEntry item = (SampleListEntry)((ListBox)sender).SelectedItem;
            if (item == null) return;
            if (!item.IsEnabled(out var licenseType))
            {
                MessageBox.Show($"Not available in this edition. Requires {licenseType} license.", "Licensing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Output from the previous run is flushed and wiped so the box shows only this run,
            // then focus moves to it.
            _writer.Flush();
            _txtConsole.Clear();
            _txtConsole.Focus();

            var method = item.Name;

            const string namespaceName = "ConsoleCollection.";
            const string classPath = ".Program";
            // For an entry named "Foo" this yields "ConsoleCollection.Foo.Program", which is
            // looked up only in the entry assembly.
            string typeName = namespaceName + method + classPath;
            if (method != null)
            {
                SetTitle(method);
                SetDescription(method);

                // get a reference to the entry assembly.
                Assembly asm = Assembly.GetEntryAssembly();
                // get the type using the typeName and assemblyName
                Type type = asm.GetType(typeName);

                if (type != null)
                {
                    // get the method from the type object
                    MethodInfo methodInfo = type.GetMethod("main", BindingFlags.Static | BindingFlags.NonPublic);

                    // invoke the method, with a null instance because it's static
                    if (methodInfo != null)
                    {
                        // The single null fills the method's one parameter, so the target must
                        // take exactly one argument.
                        methodInfo.Invoke(null, new object[] { null });
                    }
                }
            }
        }

        #endregion

        #region Property

        /// <summary>
        /// Must run before any selection or SetTitle call, since both read these fields;
        /// SetTitle(null) here records the form's starting caption.
        /// </summary>
        public static void Init(Form parentWindow, Control targetContainer)
        {
            _parent = parentWindow;
            _targetContainer = targetContainer;

            SetTitle(null);
        }

        /// <summary>
        /// Console.SetOut sends all later Console output of the process to the text box; the writer
        /// is kept so console runs can flush it.
        /// </summary>
        public static void InitWriter(TextWriter writer, TextBox txtConsole)
        {
            _txtConsole = txtConsole;
            //Instantiate the writer
            writer = new TextBoxStreamWriter(txtConsole);
            //Redirect the out Console stream
            _writer = writer;
            Console.SetOut(writer);
        }

        public static void SetTitle(string currentSampleName)
        {
            // The major version and the original caption are read once and cached, so repeated
            // calls rebuild the title from the same base instead of stacking sample names.
            if (_version == null)
            {
                Workspace.GetAssembly(out _, out _, out _, out var version);
                _version = version.Major.ToString();
            }
            if (_originalTitle == null)
            {
                _originalTitle = _parent.Text;
            }

            // A null or empty name leaves the bracketed part off; "Cube" gives "[Cube]".
            string sampleName = string.IsNullOrEmpty(currentSampleName) ? string.Empty : "[" + currentSampleName + "]";

            _parent.Text = string.Format("Eyeshot {0} {1} {2} {3}", _version, Utility.ProductEdition, _originalTitle, sampleName);
        }

        static void _descriptionTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // The clicked link text is handed to the shell, which opens it with the default
            // handler for its scheme.
            var sInfo = new ProcessStartInfo(e.LinkText)
            {
                UseShellExecute = true,
                Verb = "open"
            };
            Process.Start(sInfo);
        }

        public static string LinkConvertHtmlToRtf(string htmlText)
        {
            // Matches anchors whose href is in double quotes; group 1 is the URL and group 2 the
            // visible text, matched lazily so two anchors in one string stay separate.
            string hrefPattern = "<a\\s+href=\"([^\"]+)\"[^>]*>(.*?)</a>";
            var rtfText = Regex.Replace(htmlText, hrefPattern, match =>
                {
                    string url = match.Groups[1].Value;
                    string linkText = match.Groups[2].Value;

                    // Fixing in case url has these chars in it
                    url = url.Replace("\\", "\\\\")
                                .Replace("{", "\\{")
                                .Replace("}", "\\}");
                    // An anchor to u with text Video1 becomes an RTF field whose instruction is
                    // HYPERLINK "u" and whose shown result is Video1.
                    return "{\\field{\\*\\fldinst HYPERLINK \"" + url + "\"}{\\fldrslt " + linkText + "}}";
                }
            );

            // Text outside anchors is kept as it is, and the whole result is wrapped as one RTF
            // document.
            rtfText = "{\\rtf1 " + rtfText + " }";

            return rtfText;
        }

        private static void SetDescription(string currentSampleName)
        {
            var sampleDescription = GetSampleDescription(currentSampleName);
            // When no description could be obtained, a fixed message is shown instead of RTF.
            if (sampleDescription == null) _descriptionTextBox.Text = "Currently unavailable.";
            else
            {
                // The JSON root must have a string "description" property.
                string description = sampleDescription.RootElement.GetProperty("description").GetString();

                // "videos" holds a comma-separated list of URLs; an empty or blank value adds
                // nothing.
                if (sampleDescription.RootElement.TryGetProperty("videos", out var videosElement) && videosElement.GetString()?.Trim() != "") {
                    var videos = videosElement.GetString()?.Split(',').ToList();

                    if (videos != null)
                    {
                        for (int i = 0; i < videos.Count; i++)
                        {
                            // A value of "a, b" yields anchors to a and b labelled Video1 and
                            // Video2, which are joined with ", " and appended after a space.
                            videos[i] = $"<a href=\"{videos[i].Trim()}\">Video{i + 1}</a>";
                        }

                        description += " " + String.Join(", ", videos);
                    }
                }
                _descriptionTextBox.Rtf = LinkConvertHtmlToRtf(description);
            }
        }

        /// <summary>
        /// Returns null when no name is given, when the request or parsing throws (every exception
        /// is swallowed), or when the service answers with blank text.
        /// </summary>
        private static JsonDocument GetSampleDescription(string sampleName)
        {
            JsonDocument descriptionJson = null;

            if (sampleName != null)
            {
                string downloadPath = "https://www.vendor.example/support/GetCodeSampleData?name=" + sampleName;
                try
                {
                   using (var client = new WebClient())
                   {
                       string downloadedText = client.DownloadString(downloadPath).Trim();
						 // server returns an empty string if the sample name is not found
                       if (downloadedText != "")
                       {                           							
                           descriptionJson = JsonDocument.Parse(downloadedText);
                       }
                   }
                }
                catch (Exception) {}
            }

            return descriptionJson;
        }

        private static string _version;
        private static string _originalTitle;

        /// <summary>
        /// Case-insensitive substring filter on names, done by upper-casing both sides; it rebuilds
        /// every entry, so the current selection is lost.
        /// </summary>
        public static void FiltersListBox(string input)
        {
            var temp = !string.IsNullOrEmpty(input) ? _samples.Where(s => s.Name.ToUpper().Contains(input.ToUpper())) : _samples;
            _listBox.Items.Clear();
            var edition = Utility.ProductEdition;
            foreach (var s in temp)
            {
                // Relies on enum order: every entry is selectable when the edition is at or below
                // Shaded; otherwise only entries needing an edition no higher than the current one
                // are selectable.
                var isSelectable = edition <= licenseType.Shaded || s.LicenseType <= edition;
                _listBox.Items.Add(new SampleListEntry(s.Name, s.Renderer, s.Type, s.LicenseType, isSelectable));
            }
        }

        #endregion
    }

    partial class SampleListEntry : IComparable
    {
        /// <summary>
        /// The name is used for display, for detecting a reselection and as the description key.
        /// </summary>
        public string Name { get; private set; }

        Type _sampleType;
        rendererType? _renderer;
        licenseType _licenseType;
        bool _enabled;
        public SampleListEntry(string sampleName, rendererType? renderer, Type sampleType, licenseType licenseType, bool enabled)
        {
            _sampleType = sampleType;
            _renderer = renderer;
            Name = sampleName;
            _licenseType = licenseType;
            _enabled = enabled;
        }

        /// <summary>
        /// Chooses a constructor. With the renderer unset and a parameterless constructor present,
        /// that one is used. With a renderer set, the one-parameter constructor receives it. A type
        /// with neither constructor throws.
        /// </summary>
        internal string Load(Control targetContainer)
        {
            var paramCtor = _sampleType.GetConstructor(new[] { typeof(SampleExtraParams) });
            var emptyCtor = _sampleType.GetConstructor(Type.EmptyTypes);

            var renderer = _renderer;

            if (emptyCtor == null && paramCtor == null)
                throw new EyeshotException("Sample without a default constructor and a parametric constructor");

            if (_renderer.HasValue && paramCtor == null)
                throw new EyeshotException("Sample with an explicit renderer but without a parametric constructor");

            // With no renderer declared and no parameterless constructor, the one-parameter
            // constructor is used with OpenGL.
            if (!_renderer.HasValue && emptyCtor == null)
            {
                renderer = rendererType.OpenGL;
            }

            var c = renderer == null ? (Control)emptyCtor?.Invoke(new object[] { }) : (Control)paramCtor?.Invoke(new object[] { new SampleExtraParams(renderer.Value) });
            c.Dock = DockStyle.Fill;
            // Clearing removes the previous sample before the new control is added to fill the
            // container.
            targetContainer.Controls.Clear();
            targetContainer.Controls.Add(c);
            return Name;
        }

        public override string ToString() { return Name; }

        /// <summary>
        /// Orders entries by name against the other object's string form, using culture-sensitive
        /// string comparison.
        /// </summary>
        public int CompareTo(object obj)
        {
            return Name.CompareTo(obj.ToString());
        }
    }

}
