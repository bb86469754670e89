using System.IO;
using System.Linq;
using Xunit;

namespace CydaZo.Tests
{
    /// <summary>
    /// Runs the program's start on a project text file, as a user would: the start first writes the
    /// project of the defaults, the given lines of it are changed, then the start designs it.
    /// </summary>
    internal static class ProjectRun
    {
        /// <summary>
        /// Each change names an item ("DesignMethod", or "0004 BL SeismicOn" to pick the level and
        /// type) and its new value; every line of that item takes the value.
        /// </summary>
        internal static ProjectObjectToSerialize Run(params (string item, string value)[] changes)
        {
            string file = Path.Combine(Path.GetTempPath(), "cydazo-" + Path.GetRandomFileName() + ".txt");
            Program.Run(file);
            string[] lines = File.ReadAllLines(file);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] part = lines[i].Split(new[] { ' ' }, 4);
                foreach (var change in changes.Where(c => part.Length > 2 && (c.item == part[2] || lines[i].StartsWith(c.item + " "))))
                    lines[i] = part[0] + " " + part[1] + " " + part[2] + " " + change.value;
            }
            File.WriteAllLines(file, lines);
            return Program.Run(file);
        }
    }
}
