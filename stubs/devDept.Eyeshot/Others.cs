// Stand-in for the rest of the CAD library the controls and the designer call: the licence and edition
// answers (always the trial edition, tier 2; the logger's stack stays empty), work units, a plain text
// file writer/reader in place of the library's file format, and the file dialog helpers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept
{
    /// <summary>Edition of the library: the stand-in is always the trial edition (tier 2).</summary>
    public static class LicenseManager
    {
        public static licenseType ProductEdition => licenseType.TrialVersion;
    }

    public class NotAvailableException : Exception
    {
        public NotAvailableException() : base("This feature is not available in the current edition.") { }
    }
}

namespace devDept.Diagnostic
{
    public class Logger
    {
        public static Logger Instance { get; } = new Logger();
        public readonly ConcurrentStack<string> stack = new ConcurrentStack<string>();
        public void Error(string message, Exception exception, object[] args) => Console.Error.WriteLine(message);
    }
}

namespace devDept.Eyeshot
{
    /// <summary>Editions, ordered lowest first; the trial is tier 2, above Shaded, so edition checks take their restricted branch.</summary>
    public enum licenseType { Shaded = 0, Professional = 1, TrialVersion = 2, Advanced = 3, CoreAPI = 4, MeshOnly = 5, Maintenance = 6, EyeshotUltimate2024 = 7 }

    public abstract class WorkUnit
    {
        public abstract void DoWork();
    }
}

namespace devDept.Eyeshot.Translators
{
    public class WriteFileParams
    {
        public Entity[] Entities;
        public WriteFileParams(Entity[] entities) { Entities = entities; }
    }

    /// <summary>Writes the entities' type names and points as plain text (the library's own format is not rebuilt).</summary>
    public class WriteFile : WorkUnit
    {
        readonly WriteFileParams _params; readonly string _fileName;
        public WriteFile(WriteFileParams data, string fileName, object contentSerializer) { _params = data; _fileName = fileName; }
        public override void DoWork()
        {
            using (var w = new StreamWriter(_fileName))
                foreach (var e in _params.Entities)
                    w.WriteLine(e.GetType().Name + " " + string.Join(";", e.Vertices.Select(v => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", v.X, v.Y, v.Z))));
        }
    }

    /// <summary>Reads back what WriteFile wrote: each line's points as a Brep over them (the body itself is not kept).</summary>
    public class ReadFile : WorkUnit
    {
        readonly string _fileName;
        public Entity[] Entities = new Entity[0];
        public ReadFile(string fileName) { _fileName = fileName; }
        public void AddTo(Design design) { if (design != null) design.Entities.AddRange(Entities); }
        public override void DoWork()
        {
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            Entities = File.ReadAllLines(_fileName).Where(l => l.Length > 0).Select(l =>
            {
                var parts = l.Split(new[] { ' ' }, 2);
                var pts = parts.Length < 2 || parts[1].Length == 0 ? new Point3D[0] : parts[1].Split(';').Select(p =>
                {
                    var c = p.Split(',').Select(x => double.Parse(x, inv)).ToArray();
                    return new Point3D(c[0], c[1], c[2]);
                }).ToArray();
                return (Entity)new Brep(new LinearPath(pts));
            }).ToArray();
        }
    }

}

namespace devDept.Eyeshot.Control
{
    /// <summary>File dialogs that give the reader or writer for the chosen file, or null when cancelled.</summary>
    public static class ImportExportHelper
    {
        public static Translators.ReadFile ShowOpenDialog(out string fileName, bool all = false) => Show(new OpenFileDialog(), out fileName) ? new Translators.ReadFile(fileName) : null;
        public static Translators.WriteFile ShowSaveDialog(Design design, object a, object b, bool all, bool c) => Writer(design);
        public static Translators.ReadFile ShowImportDialog(importFormats f, out string fileName, out object reader, out object data)
        { reader = null; data = null; return Show(new OpenFileDialog(), out fileName) ? new Translators.ReadFile(fileName) : null; }
        public static Translators.WriteFile ShowExportDialog(Design design, exportFormats f) => Writer(design);
        static Translators.WriteFile Writer(Design design) => Show(new SaveFileDialog(), out var name) ? new Translators.WriteFile(new Translators.WriteFileParams(design.Entities.ToArray()), name, null) : null;
        static bool Show(FileDialog d, out string fileName)
        {
            using (d) { var ok = d.ShowDialog() == DialogResult.OK; fileName = ok ? d.FileName : null; return ok; }
        }
    }
}
