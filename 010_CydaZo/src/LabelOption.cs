/*
 * Describes one block label option: its type, text, drawing and layer names, description and sort
 * order. It can be built from explicit values or loaded from a cSaveItems store, and
 * SaveObjectData writes the same six keys that LoadObjectData reads, so saved data round-trips.
 */
using System;

namespace CydaZo
{
    public class LabelOption
    {
        public BlockLabelType LabelType { get; set; }

        public string LabelText { get; set; }

        public string DrawingName { get; set; }

        public string LayerName { get; set; }

        public string Description { get; set; }

        public string SortOrder { get; set; }

        public LabelOption(BlockLabelType labeltype, string labeltext, string drawingname, string layername, string description, string sortorder)
        {
            LabelType = labeltype;
            LabelText = labeltext;
            DrawingName= drawingname;
            LayerName= layername;
            Description = description;
            SortOrder = sortorder;
        }

        public LabelOption(cSaveItems items )
        {
            LoadObjectData(items);
        }


        /// <summary>
        /// A null items leaves every property at its current value, which is null for the strings
        /// when called from the cSaveItems constructor.
        /// </summary>
        public virtual void LoadObjectData(cSaveItems items)
        {
            if (items!=null)
            {

                // The label type is stored as its enum name with Normal as the default, and
                // Enum.Parse throws on a name BlockLabelType does not define.
                string lt = items.GetEnumValue("LabelType", ""+BlockLabelType.Normal);
                LabelType =(BlockLabelType) Enum.Parse(
                    typeof(BlockLabelType), lt);
                
                // Null lookups are turned into empty strings, so loaded text properties are never
                // null.
                LabelText = items.GetValue("LabelText", "") ?? "";
                DrawingName = items.GetValue("DrawingName", "") ?? "";
                LayerName = items.GetValue("LayerName", "") ?? "";
                Description = items.GetValue("Description", "") ?? "";
                SortOrder = items.GetValue("SortOrder", "") ?? "";
            }
        }

        /// <summary>
        /// Does nothing for a null items; string properties are written as they are, null included.
        /// </summary>
        public virtual void SaveObjectData(cSaveItems items)
        {
            if (items == null) return;
            items.AddEnumValue("LabelType", LabelType.ToString());
            items.AddValue("LabelText",LabelText);
            items.AddValue("DrawingName", DrawingName);
            items.AddValue("LayerName", LayerName);
            items.AddValue("Description", Description);
            items.AddValue("SortOrder", SortOrder);
        }
    }
}
