/*
 * Holds preferences, project info and a list of sections for ISerializable serialization.
 * GetObjectData writes Preference and Project under fixed keys, then the section count under
 * NumOfSections and each section under Section_0, Section_1 and so on. The deserialization
 * constructor reads the same keys in the same order. Each of its three read stages has its own
 * try/catch, so a failure in one shows a message box and the later stages still run.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.Windows.Forms;

namespace CydaZo
{
    [Serializable]
    public class ObjectToSerialize : ISerializable
    {
        public Preferences Preferences { get; set; }
        public ProjectInfo Project { get; set; }

        public List<Section> Sections { get; set; }

        public List<WallBlocks> Block { get; set; }

        public List<ConnectionRec> ConnRec { get; set; }

        public ObjectToSerialize()
        {

        }

        // The special constructor is used to deserialize values.
        public ObjectToSerialize(SerializationInfo info, StreamingContext ctxt)
        {
            // Reset the property value using the GetValue method.
            try
            {
                Preferences = (Preferences)info.GetValue("Preference", typeof(Preferences));
            }
            catch (Exception ee)
            {
                MessageBox.Show("Preferences error loading: " + ee.ToString());
            }

            try
            {
                Project = (ProjectInfo)info.GetValue("Project", typeof(ProjectInfo));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }

            //----------------------------------------------------------------------------------
            // SECTION 
            //----------------------------------------------------------------------------------
            try
            {
                // Sections is created before the count is read, so a failed read leaves a list
                // rather than null, holding any sections read before the failure.
                Sections = new List<Section>();

                int sectionCount = info.GetInt32("NumOfSections");

                for (int i = 0; i < sectionCount; i++)
                {
                    // Keys must match those written by GetObjectData: with NumOfSections 2,
                    // Section_0 and Section_1 are read.
                    string sec = "Section_" + i.ToString();
                    Section sect = (Section)info.GetValue(sec, typeof(Section));
                    Sections.Add(sect);
                }
            }
            catch (Exception ex)
            { MessageBox.Show("Error loading Section" + ex, "", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Preference", Preferences);
            info.AddValue("Project", Project);
            // The count is written first so the constructor knows how many Section_i keys to read.
            info.AddValue("NumOfSections", Sections.Count);
            for (int i = 0; i < Sections.Count; i++)
                info.AddValue("Section_" + i, Sections[i]);
        }
    }
}
