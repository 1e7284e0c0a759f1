/*
 * Saves and loads a pile group model, a flat set of load, material and geometry values plus a list
 * of pile coordinates, in two formats. Serialize and DeSerialize write the whole object graph with
 * BinaryFormatter. On reading, they pass every type through PileFileBinder and then mark each pile
 * editable. WriteFile, ReadFile and ReadOldFile use a line-based text layout instead; both readers
 * hand the lines to FillObject. FillObject relies on GetData to find where the pile list ends,
 * then reads every later value at an offset from the pile count. GetTitle builds a window caption
 * from a file name.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace ELMEDEX_Business
{
    /// <summary>
    /// Serializable lets BinaryFormatter store the backing field of every auto-property here,
    /// including the nested pile list.
    /// </summary>
    [Serializable]
    public class clsSerialize
    {
        public clsSerialize()
        {
            // Starts with an empty list so that WriteFile's loop and the pile-count offsets in
            // FillObject work on a new object that has no piles.
            ListPiles = new List<Piles>();
        }

        public List<Piles> ListPiles { get; set; }

        public DateTime FileDate { get; set; }

        public string SystemOfUnit { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Written to and read from the text header, but neither GetData nor FillObject uses it to
        /// locate the pile lines.
        /// </summary>
        public short NoPiles { get; set; }

        /// <summary>
        /// Filled from the third text line, where WriteFile always writes the constant 2 rather
        /// than this value.
        /// </summary>
        public short IR { get; set; }

        public double WDeadLoad { get; set; }

        public double WLiveLoad { get; set; }

        public double WRoofLiveLoad { get; set; }

        public double WWindLoad { get; set; }

        public double BXDeadLoad { get; set; }

        public double BXLiveLoad { get; set; }

        public double BXRoofLiveLoad { get; set; }

        public double BXWindLoad { get; set; }

        public double BYDeadLoad { get; set; }

        public double BYLiveLoad { get; set; }

        public double BYRoofLiveLoad { get; set; }

        public double BYWindLoad { get; set; }

        public double WCapacity { get; set; }

        public double PileCap { get; set; }

        public double PileDiameter { get; set; }

        public char IsCircular { get; set; }

        public double ConcreteStrength { get; set; }

        public double SteelStrength { get; set; }

        public double XColDimension { get; set; }

        public double YColDimension { get; set; }

        public double RebarDistance { get; set; }

        public double EdgeDistance { get; set; }

        public short IsDemo { get; set; }



        public void Serialize(string filePath)
        {
            System.Runtime.Serialization.IFormatter serializer = new BinaryFormatter();

            // FileMode.Create replaces any existing file, so a shorter save leaves no trailing
            // bytes from an older, longer one.
            using (var stream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                serializer.Serialize(stream, this);
            }
        }

        public clsSerialize DeSerialize(string filePath)
        {
            System.Runtime.Serialization.IFormatter serializer = new BinaryFormatter();
            serializer.Binder = new PileFileBinder();


            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                clsSerialize imported = (clsSerialize)serializer.Deserialize(stream);
                // editColumn is NonSerialized, so every pile comes back false; the lazy Select
                // only runs because ToList forces it, setting each pile to true.
                imported.ListPiles.Select(p => { p.editColumn = true; return p; }).ToList();
                return imported;
            }

        }

        /// <summary>
        /// Writes at the stream's current position and leaves it open, so the caller owns and
        /// disposes the stream.
        /// </summary>
        public void Serialize(Stream stream)
        {
            System.Runtime.Serialization.IFormatter serializer = new BinaryFormatter();
            serializer.Serialize(stream, this);
        }

        /// <summary>
        /// Uses the same binder and pile flagging as the file overload, reads from the stream's
        /// current position and does not close it.
        /// </summary>
        public clsSerialize DeSerialize(Stream stream)
        {
            System.Runtime.Serialization.IFormatter serializer = new BinaryFormatter();
            serializer.Binder = new PileFileBinder();
            clsSerialize imported = (clsSerialize)serializer.Deserialize(stream);
            imported.ListPiles.Select(p => { p.editColumn = true; return p; }).ToList();
            return imported;
        }

        public void WriteFile(string filePath)
        {
            try
            {
                StringBuilder strBuilder = new StringBuilder();
                // The date and the plain numbers below use the current culture's ToString, which
                // Convert.ToDateTime and GetDimension read back under the same culture.
                strBuilder.AppendLine(this.FileDate.ToString());
                strBuilder.AppendLine(this.SystemOfUnit);
                // The third line is always 2, and FillObject reads it into IR.
                strBuilder.AppendLine("2");
                strBuilder.AppendLine(this.Title);
                strBuilder.AppendLine(this.NoPiles.ToString());
                foreach (var items in this.ListPiles)
                {
                    // One space separates X and Y; GetData takes the first and the last token of
                    // the line.
                    strBuilder.AppendLine(items.XCordinate + " " + items.YCordinate);
                }
                // The three load lines have eight decimals and two spaces between values, as
                // FillObject reads them; the first, over 40 characters, ends the pile list.
                strBuilder.AppendFormat("{0}  {1}  {2}  {3}", this.WDeadLoad.ToString("F8"), this.WLiveLoad.ToString("F8"), this.WRoofLiveLoad.ToString("F8"), this.WWindLoad.ToString("F8"));
                strBuilder.AppendLine();
                strBuilder.AppendFormat("{0}  {1}  {2}  {3}", this.BXDeadLoad.ToString("F8"), this.BXLiveLoad.ToString("F8"), this.BXRoofLiveLoad.ToString("F8"), this.BXWindLoad.ToString("F8"));
                strBuilder.AppendLine();
                strBuilder.AppendFormat("{0}  {1}  {2}  {3}", this.BYDeadLoad.ToString("F8"), this.BYLiveLoad.ToString("F8"), this.BYRoofLiveLoad.ToString("F8"), this.BYWindLoad.ToString("F8"));
                strBuilder.AppendLine();
                strBuilder.AppendLine(this.WCapacity.ToString());
                strBuilder.AppendLine(this.PileCap.ToString());
                strBuilder.AppendLine(this.PileDiameter.ToString());
                // A char prints as exactly one character, the only string length Convert.ToChar in
                // FillObject accepts.
                strBuilder.AppendLine(this.IsCircular.ToString());
                strBuilder.AppendLine(this.ConcreteStrength.ToString());
                strBuilder.AppendLine(this.SteelStrength.ToString());
                // The two spaces leave an empty token between the values after Split, which
                // GetDimension drops.
                strBuilder.AppendLine(this.XColDimension.ToString() + "  " + this.YColDimension.ToString());
                strBuilder.AppendLine(this.RebarDistance.ToString());
                strBuilder.AppendLine(this.EdgeDistance.ToString());



                // Encoding.ASCII turns any non-ASCII character, for example in Title, into a
                // question mark.
                File.WriteAllText(filePath, strBuilder.ToString(), Encoding.ASCII);

            }
            catch
            {
                // Rethrows unchanged, so callers see any formatting or write error.
                throw;
            }

        }

        /// <summary>
        /// Collects every line of the stream and parses it like ReadFile, but any failure in
        /// reading or parsing returns null instead of throwing.
        /// </summary>
        public clsSerialize ReadOldFile(Stream stream)
        {
            List<string> text = new List<string>();
            try
            {
                StreamReader sr = new StreamReader(stream);
                string str = string.Empty;
                str = sr.ReadLine();
                while (str != null)
                {
                    text.Add(str);
                    str = sr.ReadLine();
                }
                return FillObject(text);
            }
            catch
            {
                return null;

            }
            finally
            {
                text = null;
            }
        }

        public clsSerialize ReadFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                // A missing file gives null; parse errors from FillObject still reach the caller
                // as exceptions.
                return null;
            }
            List<string> text = File.ReadLines(filePath, Encoding.ASCII).ToList();
            return FillObject(text);

        }

        clsSerialize FillObject(List<string> text)
        {
            clsSerialize obj = new clsSerialize();
            obj.FileDate = Convert.ToDateTime(text.ElementAt<string>(0));
            obj.SystemOfUnit = text.ElementAt<string>(1);
            obj.IR = Convert.ToInt16(text.ElementAt<string>(2));
            obj.Title = text.ElementAt<string>(3);
            obj.NoPiles = Converter.ToShort(text.ElementAt<string>(4));
            obj.ListPiles = GetData(text);
            // A load line such as "1.00000000  2.00000000  3.00000000  4.00000000" splits on
            // single spaces into 1, empty, 2, empty, 3, empty, 4, so the values sit at indexes 0,
            // 2, 4 and 6.
            obj.WDeadLoad = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 5).Split(' ')[0]);
            obj.WLiveLoad = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 5).Split(' ')[2]);
            obj.WRoofLiveLoad = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 5).Split(' ')[4]);
            obj.WWindLoad = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 5).Split(' ')[6]);
            obj.BXDeadLoad = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 6).Split(' ')[0]);
            obj.BXLiveLoad = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 6).Split(' ')[2]);
            obj.BXRoofLiveLoad = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 6).Split(' ')[4]);
            obj.BXWindLoad = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 6).Split(' ')[6]);
            obj.BYDeadLoad = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 7).Split(' ')[0]);
            obj.BYLiveLoad = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 7).Split(' ')[2]);
            obj.BYRoofLiveLoad = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 7).Split(' ')[4]);
            obj.BYWindLoad = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 7).Split(' ')[6]);

            obj.WCapacity = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 8));
            obj.PileCap = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 9));
            obj.PileDiameter = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 10));
            obj.IsCircular = Convert.ToChar(text.ElementAt<string>(obj.ListPiles.Count + 11));
            obj.ConcreteStrength = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 12));
            obj.SteelStrength = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 13));
            // The column line holds two values separated by spaces; empty tokens are dropped, so
            // element 0 is X and element 1 is Y.
            List<double> dimension = GetDimension(text.ElementAt<string>(obj.ListPiles.Count + 14).Split(' '));

            obj.XColDimension = dimension.ElementAt<double>(0);
            obj.YColDimension = dimension.ElementAt<double>(1);
            obj.RebarDistance = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 15));
            obj.EdgeDistance = Converter.ToDouble(text.ElementAt<string>(obj.ListPiles.Count + 16));
            return obj;
        }

        public List<double> GetDimension(string[] dimension)
        {
            List<double> dim = new List<double>();
            foreach (var item in dimension)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    dim.Add(Convert.ToDouble(item));
                }
            }
            return dim;
        }

        public List<Piles> GetData(IEnumerable<string> list)
        {
            List<Piles> filePiles = new List<Piles>();
            try
            {

                // Pile lines start after the five header lines and run until the first line longer
                // than 40 characters, so the pile count comes from the file layout, not from
                // NoPiles.
                list = list.Skip(5).TakeWhile(s => s.Length <= 40).ToList();

                foreach (string line in list)
                {
                    string[] linetxt = line.Split(' ');
                    // X is the first token and Y the last, which skips any empty tokens between
                    // them.
                    filePiles.Add(new Piles { XCordinate = Converter.ToDouble(linetxt[0]), YCordinate = Converter.ToDouble((linetxt[linetxt.Length - 1])), editColumn = true });
                }
                return filePiles;

            }
            catch
            {
                // On a bad pile line, the piles parsed before it are returned, and FillObject then
                // reads the later values at offsets from this shorter count.
                return filePiles;
            }

        }



        /// <summary>
        /// A null or empty name shows as Untitled, and a name containing .tgpt in any letter case
        /// shows as {Example File} instead of the name.
        /// </summary>
        public static string GetTitle(string fileName)
        {
            string text = "SELROZA Pile Group Analysis and Pile Cap Design ";
            text = text + (clsCommon.IsDemo ? "(Demo )" : "") + " - ";
            if (string.IsNullOrEmpty(fileName))
            {
                text = text + "Untitled";
            }
            else if (fileName.ToLower().Contains(".tgpt")) text = text + "{Example File}";
            else
            {
                text = text + fileName;
            }

            return text;
        }





        [Serializable]
        public class Piles
        {
            /// <summary>
            /// Not stored in binary files; DeSerialize and GetData set it to true after loading.
            /// </summary>
            [NonSerialized]
            public bool editColumn;
            #region Coordinates
            public double XCordinate
            {
                set;
                get;
            }


            public double YCordinate
            {
                set;
                get;
            }


            #endregion
        }

        /// <summary>
        /// Checks each type named in a binary stream against a fixed list and throws for any other
        /// type, which aborts Deserialize.
        /// </summary>
        sealed class PileFileBinder : SerializationBinder
        {
            /// <summary>
            /// Piles[] is needed because List&lt;Piles&gt; keeps its items in an array field that
            /// the formatter records with its own type.
            /// </summary>
            static readonly Type[] allowedTypes = { typeof(clsSerialize), typeof(Piles), typeof(List<Piles>), typeof(Piles[]) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError set to false, an unknown name gives null, which falls through
                // to the exception below.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && Array.IndexOf(allowedTypes, type) >= 0)
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in file: " + typeName);
            }
        }
    }
}
