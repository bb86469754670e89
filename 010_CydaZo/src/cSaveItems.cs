/*
 * Holds a tree of named, type-tagged values and converts it to and from a line-based text format
 * or a checksummed binary format. AddValue appends an item tagged by the value's type, AddObject
 * appends a nested collection, and the GetValue overloads find an item by name and fall back to
 * the caller's default unless the tag matches. Both formats write items in list order with a
 * nesting level that starts at 1. The loaders rebuild the nesting by recursing at each object item
 * and returning to the caller when an item of another level appears.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Security;

namespace CydaZo
{
    public class cSaveItems
    {
        /// <summary>
        /// Items are kept in insertion order. Both save formats write them in this order, and a
        /// lookup by name returns the first match.
        /// </summary>
        public List<cSaveItem> SaveItems;
        //Contructor
        public cSaveItems(){SaveItems = new List<cSaveItem>();}
        //Add value - many different flavors
        public void AddValue(string name,bool value){ SaveItems.Add(new cSaveItem(name,"BL",value));}
        /// <summary>
        /// Each overload stores the value under the tag that selects its branch in the save and
        /// load switches. A getter only returns an item whose tag matches the overload that added
        /// it.
        /// </summary>
        public void AddValue(string name,char value){ SaveItems.Add(new cSaveItem(name,"CH",value));}
        public void AddValue(string name, string value) { SaveItems.Add(new cSaveItem(name, "TX", value)); }
        public void AddValue(string name,short value){ SaveItems.Add(new cSaveItem(name,"I2",value));}
        public void AddValue(string name,int value){ SaveItems.Add(new cSaveItem(name,"I4",value));}
        public void AddValue(string name,long value){ SaveItems.Add(new cSaveItem(name,"I8",value));}
        public void AddValue(string name,float value){ SaveItems.Add(new cSaveItem(name,"FS",value));}
        public void AddValue(string name,double value){ SaveItems.Add(new cSaveItem(name,"FD",value));}
        public void AddValue(string name,DateTime value){ SaveItems.Add(new cSaveItem(name,"DT",value));}
        public void AddValue(string name,float[] value){ SaveItems.Add(new cSaveItem(name,"SA",value));}
        public void AddValue(string name,double[] value){ SaveItems.Add(new cSaveItem(name,"DA",value));}
        public void AddValue(string name, double[,] value) { SaveItems.Add(new cSaveItem(name, "DA2", value)); }
        public void AddValue(string name,PointF value){ SaveItems.Add(new cSaveItem(name,"PT",value));}
        public void AddValue(string name, PointD value) { SaveItems.Add(new cSaveItem(name, "PD", value)); }
        /// <summary>
        /// A Version is stored as its string. Both loaders add it back through the string overload,
        /// so after loading it carries the text tag, not this one.
        /// </summary>
        public void AddValue(string name, Version value) { SaveItems.Add(new cSaveItem(name, "VS", value)); }
        /// <summary>
        /// The enum text gets a tag of its own, so it can be read back only with GetEnumValue, not
        /// with the string GetValue.
        /// </summary>
        public void AddEnumValue(string name, string value) { SaveItems.Add(new cSaveItem(name, "EN", value)); }
        /// <summary>
        /// The returned child collection is already linked into this one, so values added to it
        /// later are saved with it, one level deeper.
        /// </summary>
        public cSaveItems AddObject(string name)
        {
            cSaveItems saveItems = new cSaveItems();
            SaveItems.Add(new cSaveItem(name,"OB",saveItems));
            return saveItems;
        }
        public int Count(){ return SaveItems.Count;}
        /// <summary>
        /// An out-of-range index returns null instead of throwing.
        /// </summary>
        public cSaveItem this[int index]
        {
            get
            {
                if((index >= 0) && (index < SaveItems.Count)) return SaveItems[index];
                return null;
            }
        }
        /// <summary>
        /// A linear, case-sensitive search. With duplicate names only the first is found, and a
        /// missing name gives null.
        /// </summary>
        public cSaveItem this[string str]
        {
            get
            {
                for(int i = 0; i < SaveItems.Count; i++)
                {
                    cSaveItem si = SaveItems[i];
                    if(si.Name == str) return SaveItems[i];
                }
                return null;
            }
        }
        //Get values
        public bool GetValue(string str,bool def){ cSaveItem si = this[str];if(si == null) return def; if(si.Type != "BL") return def; return (bool)si.Value;}
        /// <summary>
        /// Each getter returns def when the name is missing or was stored under another tag. For
        /// example, an int saved with the I4 tag and asked for with a double default returns the
        /// default, not a converted value.
        /// </summary>
        public char GetValue(string str,char def){ cSaveItem si = this[str];if(si == null) return def; if(si.Type != "CH") return def; return (char)si.Value;}
        public string GetValue(string str,string def){ cSaveItem si = this[str];if(si == null) return def; if(si.Type != "TX") return def; return (string)si.Value;}
        public short GetValue(string str,short def){ cSaveItem si = this[str];if(si == null) return def; if(si.Type != "I2") return def; return (short)si.Value;}
        public int GetValue(string str,int def){ cSaveItem si = this[str];if(si == null) return def; if(si.Type != "I4") return def; return (int)si.Value;}
        public long GetValue(string str,long def){ cSaveItem si = this[str];if(si == null) return def; if(si.Type != "I8") return def; return (long)si.Value;}
        public float GetValue(string str,float def){ cSaveItem si = this[str];if(si == null) return def; if(si.Type != "FS") return def; return (float)si.Value;}
        public double GetValue(string str,double def){ cSaveItem si = this[str];if(si == null) return def; if(si.Type != "FD") return def; return (double)si.Value;}
        public DateTime GetValue(string str,DateTime def){ cSaveItem si = this[str];if(si == null) return def; if(si.Type != "DT") return def; return (DateTime)si.Value;}
        public float[] GetValue(string str,float[] def){ cSaveItem si = this[str];if(si == null) return def; if(si.Type != "SA") return def; return (float[])si.Value;}
        public double[] GetValue(string str,double[] def){ cSaveItem si = this[str];if(si == null) return def; if(si.Type != "DA") return def; return (double[])si.Value;}
        public double[,] GetValue(string str,double[,] def){ cSaveItem si = this[str];if(si == null) return def; if(si.Type != "DA2") return def; return (double[,])si.Value;}
        public PointF GetValue(string str,PointF def){ cSaveItem si = this[str];if(si == null) return def; if(si.Type != "PT") return def; return (PointF)si.Value;}
        public PointD GetValue(string str, PointD def) { cSaveItem si = this[str]; if (si == null) return def; if (si.Type != "PD") return def; return (PointD)si.Value; }
        public string GetEnumValue(string str, string def) { cSaveItem si = this[str]; if (si == null) return def; if (si.Type != "EN") return def; return (string)si.Value; }
        /// <summary>
        /// Gives null, not a default, when the name is missing, is not an object item, or holds
        /// something other than a collection.
        /// </summary>
        public cSaveItems GetObjectItems(string str){ cSaveItem si = this[str];if(si == null) return null;if(si.Type != "OB") return null;if(!(si.Value is cSaveItems)) return null;return (cSaveItems)si.Value;}
        //Save to file
        public void Save(TextWriter file, int level)
        {
            // Each item becomes one line: its level as four digits, its tag, its name and its
            // value, separated by single spaces. For example, int 7 named n at level 2 gives the
            // words 0002, I4, n and 7. An object item writes a line with no value, followed by its
            // children at level + 1, so nesting is carried only by the level numbers.
            for(int i = 0; i < Count(); i++)
            {
                string str;
                cSaveItem si = SaveItems[i];
                file.Write(level.ToString("D4") + " ");
                file.Write(si.Type + " ");
                file.Write(si.Name + " ");
                switch(si.Type)
                {
                    case "BL":file.WriteLine((bool)si.Value);break;
                    case "CH":file.WriteLine((char)si.Value);break;
                    case "TX":file.WriteLine((string)si.Value);break;
                    case "I2":file.WriteLine((short)si.Value);break;
                    case "I4":file.WriteLine((int)si.Value);break;
                    case "I8":file.WriteLine((long)si.Value);break;
                    case "FS":file.WriteLine((float)si.Value);break;
                    case "FD":file.WriteLine((double)si.Value);break;
                    case "DT":file.WriteLine((DateTime)si.Value);break;
                    case "SA":
                        float[] sa = (float[])si.Value;
                        str = "";
                        // Values end with a trailing space; the loader trims before splitting. An
                        // empty array writes an empty value, which the loader reads back as an
                        // empty array.
                        for(int x = 0;x < sa.Length;x++) str += sa[x].ToString() + " ";
                        file.WriteLine(str);
                        break;
                    case "DA":
                        double[] da = (double[])si.Value;
                        str = "";
                        for(int x = 0;x < da.Length;x++) str += da[x].ToString() + " ";
                        file.WriteLine(str);
                        break;
                    // The row and column counts, then the values in row-major order.
                    case "DA2":
                        double[,] da2 = (double[,])si.Value;
                        str = da2.GetLength(0) + " " + da2.GetLength(1) + " ";
                        foreach (double d in da2)
                            str = str + d.ToString() + " ";
                        file.WriteLine(str);
                        break;
                    case "PT":
                        PointF p = (PointF)si.Value;
                        // X and Y are separated by one space, which the loader splits on.
                        file.WriteLine(p.X.ToString() + " " + p.Y.ToString());
                        break;
                    case "PD":
                        PointD pD = (PointD)si.Value;
                        file.WriteLine(pD.X.ToString() + " " + pD.Y.ToString());
                        break;
                    case "VS":
                        // The version is written as its string form.
                        file.WriteLine(Convert.ToString(si.Value));
                        break;
                    case "EN":
                        file.WriteLine((string)si.Value);
                        break;
                    case "OB":
                        if(si.Value is cSaveItems)
                        {
                            cSaveItems items = (cSaveItems)si.Value;
                            // Ends the object's line so that its first child starts on a line of
                            // its own.
                            file.WriteLine();
                            items.Save(file,level+1);
                        }
                        break;
                }
            }
        }
        //Save to text file
        public void SaveTextFile(string filename)
        {
            try
            {
                TextWriter tw = new StreamWriter(filename);
                // A header line comes before the level 1 items, which is why LoadTextFile discards
                // the first line it reads.
                tw.WriteLine("BRARIVO_Wall Version A");
                this.Save(tw,1);
                tw.Flush();
                tw.Close();
                tw = null;
            }
            catch(Exception ex)
            {
                // Errors are shown to the user and not reported to the caller.
                MessageBox.Show(ex.ToString());
            }
        }
        //B I N A R Y     F U N C T I O N S
        /// <summary>
        /// A length byte, then the ASCII characters; a string of 255 characters or more has the
        /// length byte 255 and then its length in four bytes (GetString reads both forms).
        /// </summary>
        private void AddString(byte[] bytes, string s, ref int index)
        {
            // A null string is stored as empty, so it reads back as an empty string, not null.
            if (s == null) s = "";
            int length = s.Length;
            bytes[index++] = (byte)Math.Min(length, 255);
            if (length >= 255)
            {
                Array.Copy(BitConverter.GetBytes(length), 0, bytes, index, 4);
                index += 4;
            }
            if (length > 0)
            {
                try
                {
                    // The ASCII encoding gives one byte per character, so the byte count copied
                    // equals length.
                    Array.Copy(System.Text.Encoding.ASCII.GetBytes(s), 0, bytes, index, length);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error, string length + " + s + " " + ex);
                }
                // index moves past the string even if the copy failed, so the fields after it keep
                // their offsets.
                index += length;
            }
        }
        /// <summary>Reads a string written by AddString at x and moves x past it.</summary>
        private static string GetString(byte[] bytes, ref int x)
        {
            int l = bytes[x++];
            if (l == 255) { l = BitConverter.ToInt32(bytes, x); x += 4; }
            string s = System.Text.Encoding.ASCII.GetString(bytes, x, l);
            x += l;
            return s;
        }
        /// <summary>
        /// Record layout: a length byte equal to payload length + 1, the payload, then a checksum
        /// byte making length + payload + checksum sum to 0 mod 256. Example: payload 3 bytes
        /// summing 10 gives length 4, sum 14, checksum 242. A record of 255 bytes or more has the
        /// length byte 0 and then the length in four bytes, and the checksum takes that length.
        /// </summary>
        private void WriteLine(BinaryWriter file, byte[] bytes, int index)
        {
            if (index < 255) file.Write((byte)(index + 1));
            else { file.Write((byte)0); file.Write(index + 1); }
            file.Write(bytes, 0, index);
            int sum = index + 1;
            for (int i = 0; i < index; i++) sum += bytes[i];
            // Only the low byte matters, so this also works when sum exceeds 256: a sum of 600
            // gives (256 - 600) & 0xFF = 168, and 600 + 168 = 768, which is 0 mod 256.
            file.Write((byte)((256 - sum) & 0xFF));
            
        }
        //Binary version
        public void Save(BinaryWriter file, int level)
        {
            // Each item becomes one record, built in a scratch buffer: the level byte, two tag
            // characters, the name, then the value. Array items follow their record with the raw
            // values and a separate checksum. An error on one item is shown and the loop moves on,
            // so SaveBinaryFile still returns true.
            for (int i = 0; i < Count(); i++)
            {
                cSaveItem si = SaveItems[i];
                //Setup the bytes
                int index = 0;
                byte bytesInValue;
                int valueCount;
                // The record buffer holds the longest fixed-size value and the name and text value.
                byte[] bytes = new byte[1000 + (si.Name + (si.Value as string)).Length];
                byte[] b = new byte[32];
                // Only the low byte of the level is stored, and the loader compares this byte with
                // the level it expects.
                bytes[0] = (byte)level;
                // Only two type characters are stored; "DA2" is stored as "D2" (see its case).
                bytes[1] = (byte)si.Type[0];
                bytes[2] = (byte)si.Type[1];
                index = 3;
                // The name starts at offset 3, where the loader begins reading it with GetString.
                AddString(bytes, si.Name, ref index);
                try
                {
                    double d;
                    string st;
                    char ch;
                    float[] fa;
                    double[] da;
                    double[,] da2;
                    PointF pf;
                    PointD dPt;
                    long dv;
                    switch (si.Type)
                    {
                        // The value is stored as 1 or 0, and the loader treats any nonzero byte as
                        // true.
                        case "BL":bytes[index++] = (byte)(((bool)si.Value)?1:0);
                            WriteLine(file, bytes,index);
                            break;
                        case "CH":ch = (char)si.Value;
                            // Only the low byte of the char is stored, and the loader turns that
                            // single byte back into a char.
                            bytes[index++] = (byte)ch;
                            WriteLine(file, bytes, index);
                            break;
                        case "TX":
                            st = (string)si.Value;
                            AddString(bytes, st, ref index);
                            WriteLine(file, bytes, index);
                            break;
                        case "I2": bytesInValue = 2;
                            // BitConverter uses the machine's byte order, and the loader reads
                            // these bytes back with BitConverter too.
                            Array.Copy(BitConverter.GetBytes((short)si.Value), 0, bytes, index, bytesInValue);
                            index += bytesInValue;
                            WriteLine(file, bytes, index);
                            break;
                        case "I4":bytesInValue = 4;
                            Array.Copy(BitConverter.GetBytes((int)si.Value), 0, bytes, index, bytesInValue);
                            index += bytesInValue;
                            WriteLine(file, bytes, index);
                            break;
                        case "I8":bytesInValue = 8;
                            Array.Copy(BitConverter.GetBytes((long)si.Value), 0, bytes, index, bytesInValue);
                            index += bytesInValue;
                            WriteLine(file, bytes, index);
                            break;
                        case "FS":bytesInValue = 4;
                            Array.Copy(BitConverter.GetBytes((float)si.Value), 0, bytes, index, bytesInValue);
                            index += bytesInValue;
                            WriteLine(file, bytes, index);
                            break;
                        case "FD":bytesInValue = 8;
                            Array.Copy(BitConverter.GetBytes((double)si.Value), 0, bytes, index, bytesInValue);
                            index += bytesInValue;
                            WriteLine(file, bytes, index);
                            break;
                        case "DT":bytesInValue = 8;
                            // ToBinary packs the ticks and the DateTime kind into one long, which
                            // FromBinary restores on load.
                            dv = ((DateTime)si.Value).ToBinary();
                            Array.Copy(BitConverter.GetBytes(dv), 0, bytes, index, bytesInValue);
                            index += bytesInValue;
                            WriteLine(file, bytes, index);
                            break;
                        case "SA":
                            fa = (float[])si.Value;
                            // The record carries only the count. The values follow it directly in
                            // the stream, 4 bytes each, then one checksum byte that brings their
                            // byte sum to 0 mod 256. For example, two floats whose eight bytes sum
                            // to 600 get checksum 168.
                            valueCount = fa.Length;
                            if (valueCount < int.MaxValue)
                            {
                                bytesInValue = 4;
                                Array.Copy(BitConverter.GetBytes(valueCount), 0, bytes, index, bytesInValue);
                                index += bytesInValue;
                                WriteLine(file, bytes, index);
                                // An empty array writes no data and no checksum; the loader reads
                                // no checksum byte after zero values.
                                if (valueCount > 0)
                                {
                                    int checkSum = 0;
                                    for (int ii = 0; ii < valueCount; ii++)
                                    {
                                        file.Write(fa[ii]);
                                        b = BitConverter.GetBytes(fa[ii]);
                                        for (int j = 0; j < b.Length; j++) checkSum += b[j];
                                    }
                                    file.Write((byte)((256 - checkSum) & 0xFF));
                                }
                            }
                            break;
                        case "DA":
                            da = (double[])si.Value;
                            // Same layout as the float array, with 8 bytes per value.
                            valueCount = da.Length;
                            if (valueCount < int.MaxValue)
                            {
                                bytesInValue = 4;
                                Array.Copy(BitConverter.GetBytes(valueCount), 0, bytes, index, bytesInValue);
                                index += bytesInValue;
                                WriteLine(file, bytes, index);
                                if (valueCount > 0)
                                {
                                    int checkSum = 0;
                                    for (int ii = 0; ii < valueCount; ii++)
                                    {
                                        file.Write(da[ii]);
                                        b = BitConverter.GetBytes(da[ii]);
                                        for (int j = 0; j < b.Length; j++) checkSum += b[j];
                                    }
                                    file.Write((byte)((256 - checkSum) & 0xFF));
                                }
                            }
                            break;
                        case "DA2":
                            da2 = (double[,])si.Value;
                            bytes[2] = (byte)'2';
                            // The row count sits at index and the column count at index + 4, which
                            // is where the loader reads them.
                            Array.Copy(BitConverter.GetBytes(da2.GetLength(0)), 0, bytes, index, 4);
                            Array.Copy(BitConverter.GetBytes(da2.GetLength(1)), 0, bytes, index + 4, 4);
                            index += 8;
                            WriteLine(file, bytes, index);
                            if (da2.Length > 0)
                            {
                                int checkSum = 0;
                                // foreach walks a two-dimensional array row by row, the same
                                // row-major order in which the loader fills it.
                                foreach (double v in da2)
                                {
                                    file.Write(v);
                                    b = BitConverter.GetBytes(v);
                                    for (int j = 0; j < b.Length; j++) checkSum += b[j];
                                }
                                file.Write((byte)((256 - checkSum) & 0xFF));
                            }
                            break;
                        case "PT":
                            bytesInValue = 4;
                            pf = (PointF)si.Value;
                            // X then Y, 4 bytes each; the loader reads them at x and x + 4.
                            Array.Copy(BitConverter.GetBytes(pf.X), 0, bytes, index, bytesInValue);
                            index += bytesInValue;
                            Array.Copy(BitConverter.GetBytes(pf.Y), 0, bytes, index, bytesInValue);
                            index += bytesInValue;
                            WriteLine(file, bytes, index);
                            break;
                        case "PD":
                            // For a PointD, X then Y take 8 bytes each, read back at x and x + 8.
                            bytesInValue = 8;
                            dPt = (PointD)si.Value;
                            Array.Copy(BitConverter.GetBytes(dPt.X), 0, bytes, index, bytesInValue);
                            index += bytesInValue;
                            Array.Copy(BitConverter.GetBytes(dPt.Y), 0, bytes, index, bytesInValue);
                            index += bytesInValue;
                            WriteLine(file, bytes, index);
                            break;
                        case "EN":
                            st = (string)si.Value;
                            AddString(bytes, st, ref index);
                            WriteLine(file, bytes, index);
                            break;
                        case "VS":
                            // The version's string form is stored the same way as a text value.
                            st = Convert.ToString(si.Value);
                            AddString(bytes, st, ref index);
                            WriteLine(file, bytes, index);
                            break;
                        case "OB":
                            if (si.Value is cSaveItems)
                            {
                                cSaveItems items = (cSaveItems)si.Value;
                                // The object record has no value bytes. Its children follow as
                                // records at level + 1 and end where a record of another level or
                                // the end of the file appears.
                                WriteLine(file, bytes, index);
                                items.Save(file, level + 1);
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Names the item that failed. Records already written stay in the file.
                    MessageBox.Show("Error Saving: " + si.Name + Environment.NewLine + Environment.NewLine + ex.ToString());
                }                
            }
        }
        //Save to Binary file
        public bool SaveBinaryFile(string filename)
        {
            if (filename == "")
                MessageBox.Show(filename);
            try
            {
                // FileMode.Create replaces any existing file of that name.
                FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
                BinaryWriter file = new BinaryWriter(fs);

                // Top-level items are written at level 1, the level LoadBinaryFile starts reading
                // at.
                this.Save(file, 1);
                file.Close();
                fs = null;
            }
            catch(Exception ex)
            {
                // Errors on single items are caught inside Save, so false here comes from opening,
                // closing or other failures outside that loop.
                MessageBox.Show(ex.ToString());
                return false;
            }
            return true;
        }
        //Load from TEXT file
        public string Load(StreamReader sr,int lvl)
        {
            // Reads the lines of one level and returns the first line whose level differs, or an
            // empty string at the end of the stream. The caller handles the returned line itself.
            // An object line makes the method recurse at level + 1 and carry on with whatever line
            // the child returns, so a child level ends as soon as another level's line appears.
            char[] delimiters = new char[] { ' ' };
            while (!sr.EndOfStream)
            {
                int i;
                string line =  sr.ReadLine();
                // The inner loop lets a line returned by a child be handled here without reading a
                // new one; setting line to empty ends the loop. Lines of 10 characters or fewer
                // are skipped.
                while(line.Length > 10)
                {
                    string strLevel = line.Substring(0,4);
                    int level = 0;
                    if(int.TryParse(strLevel,out level))
                    {
                        // Hands the line back unprocessed so the level it belongs to can handle
                        // it.
                        if(level != lvl) return line;
                        // Fixed columns: the level is in 0 to 3, the tag starts at 5, and the name
                        // runs from 8 to the next space. The three-letter array tag moves the name
                        // to 9.
                        string type = line.Substring(5,2);
                        if (line.Substring(5,3) == "DA2")
                        {
                            int x2 = line.IndexOf(' ', 9);
                            string[] w = line.Substring(x2 + 1).Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                            double[,] da2 = new double[int.Parse(w[0]), int.Parse(w[1])];
                            // Row-major fill. With 2 rows and 3 columns, i = 4 goes to row 4 / 3 =
                            // 1 and column 4 % 3 = 1, parsed from w[6], since the first two words
                            // are the sizes.
                            for (i = 0; i < da2.Length; i++) da2[i / da2.GetLength(1), i % da2.GetLength(1)] = double.Parse(w[i + 2]);
                            this.AddValue(line.Substring(9, x2 - 9), da2);
                            line = "";
                            continue;
                        }
                        int x = line.IndexOf(' ',8);
                        string name = line.Substring(8,x - 8);
                        // The value is everything after the space that follows the name, so text
                        // values keep their inner spaces. A line that ends at the name gives an
                        // empty value.
                        string value = line.Length > x + 1 ? line.Substring(x+1) : "";
                        if(type == "OB")
                        {
                            cSaveItems items = new cSaveItems();
                            SaveItems.Add(new cSaveItem(name,"OB",items));
                            // The child reads the lines that follow and returns the first one not
                            // at level + 1, which the inner loop then handles at this level.
                            line = items.Load(sr, level + 1);
                        }
                        else
                        {
                            // Matches bool.ToString output, so anything other than True reads as
                            // false.
                            if(type == "BL") this.AddValue(name,value == "True");
                            if(type == "CH") this.AddValue(name,value.Length > 0 ? value[0] : ' ');
                            if(type == "TX") this.AddValue(name,value);
                            if(type == "I2") this.AddValue(name,short.Parse(value));
                            if(type == "I4") this.AddValue(name,int.Parse(value));
                            if(type == "I8") this.AddValue(name,long.Parse(value));
                            if(type == "FS") this.AddValue(name,float.Parse(value));
                            if(type == "FD") this.AddValue(name,double.Parse(value));
                            if(type == "DT") this.AddValue(name, DateTime.Parse(value));
                            if (type == "SA")
                            {
                                // Parsing uses the current culture, as ToString did when the value
                                // was saved.
                                string[] words = value.Trim().Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                                int length = words.Length;
                                float[] fa = new float[length];
                                for (i = 0; i < length; i++) fa[i] = float.Parse(words[i].Trim());
                                this.AddValue(name,fa);
                            }
                            if(type == "DA")
                            {
                                string[] words = value.Trim().Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                                int length = words.Length;
                                double[] da = new double[length];
                                for(i = 0;i < length; i++) da[i] = double.Parse(words[i].Trim());
                                this.AddValue(name,da);
                            }
                            if (type == "PT")
                            {
                                // A value with fewer than two words adds no item at all.
                                string[] words = value.Trim().Split(delimiters);
                                if (words.Length >= 2)
                                {
                                    float x1 = float.Parse(words[0].Trim());
                                    float y1 = float.Parse(words[1].Trim());
                                    PointF pf = new PointF(x1, y1);
                                    this.AddValue(name, pf);
                                }
                            }
                            if (type == "PD")
                            {
                                string[] words = value.Trim().Split(delimiters);
                                if (words.Length >= 2)
                                {
                                    double x1 = double.Parse(words[0].Trim());
                                    double y1 = double.Parse(words[1].Trim());
                                    PointD pD = new PointD(x1, y1);
                                    this.AddValue(name, pD);
                                }
                            }
                            if(type == "VS")
                            {
                                // Added through the string overload, so the item is tagged as text
                                // once loaded.
                                this.AddValue(name,value.ToString());
                            }
                            if (type == "EN") this.AddEnumValue(name, value);
                            line = "";
                        }
                    }
                }
            }
            // Reached only at the end of the stream; the empty line stops the caller's inner loop
            // as well.
            return "";
        }
        //Load from TEXT file
        public bool LoadTextFile(string filename)
        {
            bool ret = false;
            try
            {
                using (StreamReader sr = new StreamReader(filename))
                {
                    // Discards the header line that SaveTextFile writes before the items.
                    string line = sr.ReadLine();
                    this.Load(sr,1);
                    ret = true;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return ret;
        }
        //Load from file
        //Binary version
        public bool Load(BinaryReader br, int lvl)
        {
            // Reads the records of one level, adding values and recursing for object records,
            // until the stream ends or a record of another level appears, which is rewound for the
            // caller. Returns false on a short read, a bad checksum, a name length past the
            // record, or an array count larger than the bytes left. Items read before the failure
            // stay in place.
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                byte[] bytesGross = br.ReadBytes(1);
                int index = bytesGross[0];
                // A zero length byte is followed by the length in four bytes (see WriteLine).
                if (index == 0) index = br.ReadInt32();
                byte[] bytes = br.ReadBytes(index);
                // A record cut short by the end of the file ends the load with false.
                if (index != bytes.Length) return false;
                int sum = index;
                for (int i = 0; i < index; i++)      // Check for errors, sum the checksum (which is the last byte) 
                    sum += bytes[i];                 // will make 0 if everything works out, as it should.
                if ((sum & 0xFF) != 0) return false; // this should never happen
                int level = bytes[0];
                if(level != lvl)                     // If we aren't at the correct looping level, return
                {                                    // the stream position backwards so can re-read later.
                    // Rewinds past the length and payload so the parent level reads this
                    // record again.
                    br.BaseStream.Position -= index + (bytesGross[0] == 0 ? 5 : 1);
                    return true;
                }
                // The tag is the two characters after the level byte.
                string type = System.Text.Encoding.ASCII.GetString(bytes, 1, 2);
                byte ls = bytes[3];
                // Rejects a name length byte that points past the end of the record.
                if (ls > bytes.Length - 3) return false;
                int x = 3;
                string name = GetString(bytes, ref x);
                if (type == "OB")
                {
                    cSaveItems items = new cSaveItems();
                    SaveItems.Add(new cSaveItem(name, "OB", items));
                    // A failed child stops the whole load. A successful child leaves the stream at
                    // the first record not at level + 1.
                    if (!items.Load(br, level + 1)) return false;
                }
                else
                {
                    // x now points just past the name, where the value bytes start.
                    if (type == "BL") this.AddValue(name, bytes[x] > 0 ? true : false);
                    if (type == "CH") this.AddValue(name, (char)bytes[x]);
                    if (type == "TX") this.AddValue(name, GetString(bytes, ref x));
                    if (type == "I2") this.AddValue(name, BitConverter.ToInt16(bytes, x));
                    if (type == "I4") this.AddValue(name, BitConverter.ToInt32(bytes, x));
                    if (type == "I8") this.AddValue(name, BitConverter.ToInt64(bytes, x));
                    if (type == "FS") this.AddValue(name, BitConverter.ToSingle(bytes, x));
                    if (type == "FD") this.AddValue(name, BitConverter.ToDouble(bytes, x));
                    if (type == "DT") { long dv = BitConverter.ToInt64(bytes, x); this.AddValue(name, DateTime.FromBinary(dv)); }
                    if (type == "SA")
                    {
                        int checkSum = 0;
                        int cnt= BitConverter.ToInt32(bytes, x);
                        // Rejects a negative count, or one whose values could not fit in the bytes
                        // left, before allocating the array. cnt is widened to long so cnt * 4
                        // cannot overflow; a count of 1000, for example, needs 4000 bytes after
                        // the current position.
                        if (cnt < 0 || (long)cnt * 4 > br.BaseStream.Length - br.BaseStream.Position)
                            return false;
                        float[] f = new float[cnt];
                        for (int i = 0; i < cnt; i++) 
                        { 
                            f[i] = br.ReadSingle();
                            byte[] b = BitConverter.GetBytes(f[i]);
                            // The checksum is rebuilt from the bytes of each value as it is read,
                            // then the stored checksum byte is added.
                            for (int j = 0; j < b.Length; j++) checkSum += b[j];
                        }
                        // On save an empty array has no checksum byte, so none is read for it.
                        if (cnt > 0)
                            checkSum += br.ReadByte();
                        if ((checkSum & 0xFF) != 0)
                            return false;
                        this.AddValue(name, f);
                    }
                    if (type == "DA")
                    {
                        int checkSum = 0;
                        int cnt = BitConverter.ToInt32(bytes, x);
                        if (cnt < 0 || (long)cnt * 8 > br.BaseStream.Length - br.BaseStream.Position)
                            return false;
                        double[] d = new double[cnt];
                        for (int i = 0; i < cnt; i++)
                        {
                            d[i] = br.ReadDouble();
                            byte[] b = BitConverter.GetBytes(d[i]);
                            for (int j = 0; j < b.Length; j++) checkSum += b[j];
                        }
                        if (cnt > 0)
                            checkSum += br.ReadByte();
                        if ((checkSum & 0xFF) != 0)
                            return false;
                        this.AddValue(name, d);
                    }
                    if (type == "D2")
                    {
                        int checkSum = 0;
                        int rows = BitConverter.ToInt32(bytes, x), cols = BitConverter.ToInt32(bytes, x + 4);
                        // The product is taken in long so that large sizes cannot overflow before
                        // the comparison.
                        if (rows < 0 || cols < 0 || (long)rows * cols * 8 > br.BaseStream.Length - br.BaseStream.Position)
                            return false;
                        double[,] d = new double[rows, cols];
                        for (int i = 0; i < d.Length; i++)
                        {
                            // Filled in the row-major order the saver's foreach used. cols cannot
                            // be zero here, because then d.Length is zero and the loop does not
                            // run.
                            d[i / cols, i % cols] = br.ReadDouble();
                            byte[] b = BitConverter.GetBytes(d[i / cols, i % cols]);
                            for (int j = 0; j < b.Length; j++) checkSum += b[j];
                        }
                        if (d.Length > 0)
                            checkSum += br.ReadByte();
                        if ((checkSum & 0xFF) != 0)
                            return false;
                        this.AddValue(name, d);
                    }
                    if (type == "PT")
                    {
                        float px = BitConverter.ToSingle(bytes, x);
                        float py = BitConverter.ToSingle(bytes, x + 4);
                        PointF p = new PointF(px, py);
                        this.AddValue(name, p);
                    }
                    if (type == "PD")
                    {
                        double px = BitConverter.ToDouble(bytes, x);
                        double py = BitConverter.ToDouble(bytes, x + 8);
                        PointD p = new PointD(px, py);
                        this.AddValue(name, p);
                    }
                    // Read back through the string overload, so the item is tagged as text.
                    if (type == "VS") this.AddValue(name, GetString(bytes, ref x));
                    if (type == "EN") this.AddEnumValue(name, GetString(bytes, ref x));
                }

            }
            return true;
        }
        public bool LoadBinaryFile(string filename)
        {
            FileStream fs;
            bool ret = false;
            try 
            {
                fs = new FileStream(filename,FileMode.Open,FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);
                // When Load returns false the error is shown and false is returned. Items read
                // before the error stay in this collection.
                if (this.Load(br, 1))
                    ret = true;
                else
                    MessageBox.Show("Error reading " + filename, "File Error", MessageBoxButtons.OK);

                br.Close();
                fs = null;
            }
            catch(Exception ex)
            {
                // Exceptions, such as a missing file or a read past the end of the stream, are
                // shown and the method returns false.
                MessageBox.Show(ex.ToString());
            }
            return ret;
        }
    }
}
