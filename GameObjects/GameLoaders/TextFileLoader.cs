/*
 * Reads and writes line-based text files in the application's per-user isolated storage.
 * CreateFile has to make a file exist before WriteToFile can use it, because WriteToFile opens
 * with Truncate. The four readers share one pattern: open the file, read it line by line, and
 * shape the lines into a collection. The shapes are a dictionary keyed by zero-based line index, a
 * plain list, comma-split arrays, or a grid keyed by (field, line). If any exception is thrown,
 * such as for a missing file, it is swallowed and the collection is returned with whatever was
 * read so far.
 */
using GameObjects.GameManager;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;

namespace GameObjects.GameLoaders
{
    public static class TextFileLoader
    {

        /// <summary>
        /// When overwrite is true, an existing file is deleted and re-created empty. When it is
        /// false, an existing file is left as it is. The stream returned by CreateFile is closed at
        /// once so that later opens of the same file are not blocked.
        /// </summary>
        public static void CreateFile(string Filename, bool overwrite)
        {
            IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication();
            if (overwrite && iso.FileExists(Filename))
            {
                iso.DeleteFile(Filename);
            }
            if (!iso.FileExists(Filename))
            {
                iso.CreateFile(Filename).Close();
            }

        }
        /// <summary>
        /// Wraps the string in a one-element array, so the whole string is written as a single line
        /// by the array overload.
        /// </summary>
        public static void WriteToFile(string Filename, string data)
        {
            string[] dataArray = new string[] { data };
            WriteToFile(Filename, dataArray);
        }
        /// <summary>
        /// FileMode.Truncate empties the existing file before writing and throws if the file does
        /// not exist, so CreateFile must be called first. Each element is written followed by a
        /// newline. Closing the writer flushes its buffered text into the stream before the stream
        /// itself is closed.
        /// </summary>
        public static void WriteToFile(string Filename, string[] data)
        {

            IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication();
            IsolatedStorageFileStream isFS = iso.OpenFile(Filename, FileMode.Truncate, FileAccess.Write);
            StreamWriter stWrite = new StreamWriter(isFS);
            foreach (string line in data)
            {
                stWrite.WriteLine(line);
            }
            stWrite.Close();
            isFS.Close();
        }
        /// <summary>
        /// Keys count up from 0 in file order. For example, a file holding "a" then "b" yields
        /// {0:"a", 1:"b"}. If reading fails partway, the lines added before the failure are still
        /// returned.
        /// </summary>
        public static Dictionary<int, string> ReadTextFileTo_LineNum_String(string Filename, bool fromContentFolder)
        {

            Dictionary<int, string> textValues = new Dictionary<int, string>();
            StreamReader reading = null;
            try
            {
                IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication();
                IsolatedStorageFileStream isFS = iso.OpenFile(Filename, FileMode.Open, FileAccess.Read);
                reading = new StreamReader(isFS);
                string line;
                int c = 0;
                while ((line = reading.ReadLine()) != null)
                {
                    textValues.Add(c,line);
                    c++;
                }
                
                reading.Dispose();
            }
            catch (Exception)
            {
            }
            return textValues;

        }
        /// <summary>
        /// Returns the lines in file order. The counter c is incremented but never read here.
        /// </summary>
        public static List<string> ReadTextFileTo_StringList(string Filename, bool fromContentFolder)
        {

            List<string> textValues = new List<string>();
            StreamReader reading = null;
            try
            {
                IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication();
                IsolatedStorageFileStream isFS = iso.OpenFile(Filename, FileMode.Open, FileAccess.Read);
                reading = new StreamReader(isFS);
                string line;
                int c = 0;
                while ((line = reading.ReadLine()) != null)
                {
                    textValues.Add( line);
                    c++;
                }

                reading.Dispose();
            }
            catch (Exception)
            {
            }
            return textValues;

        }

        /// <summary>
        /// Each line is split on commas, and empty fields are kept. For example, the line "3,,x" is
        /// stored as ["3","","x"] under its line index.
        /// </summary>
        public static Dictionary<int, string[]> ReadTextFileTo_LineNum_StringArray(string Filename, bool fromContentFolder)
        {

            Dictionary<int, string[]> textValues = new Dictionary<int, string[]>();
            StreamReader reading = null;
            try
            {
                IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication();
                IsolatedStorageFileStream isFS = iso.OpenFile(Filename, FileMode.Open, FileAccess.Read);
                reading = new StreamReader(isFS);

                string line;
                int c = 0;
                while ((line = reading.ReadLine()) != null)
                {
                    string[] data = line.Split(',');
                    textValues.Add(c, data);
                    c++;
                }
                
                reading.Dispose();
            }
            catch (Exception)
            {
            }
            return textValues;

        }
        /// <summary>
        /// Each field's key is Point(X = position of the field within its line, Y = line index).
        /// For example, the lines "a,b" and "c" give (0,0)="a", (1,0)="b" and (0,1)="c". Empty
        /// fields are stored as empty strings.
        /// </summary>
        public static Dictionary<Point, string> ReadTextFileTo_Point_StringValue(string Filename, bool fromContentFolder)
        {

            Dictionary<Point, string> textValues = new Dictionary<Point, string>();
            StreamReader reading = null;
            try
            {
                IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication();
                IsolatedStorageFileStream isFS = iso.OpenFile(Filename, FileMode.Open,FileAccess.Read);
                                 
                reading = new StreamReader(isFS);

                string line;
                int c = 0;
                while ((line = reading.ReadLine()) != null)
                {
                    string[] data = line.Split(',');
                    int p = 0;
                    foreach (string item in data)
                    {
                        if (item != ",")
                        {
                            textValues.Add(new Point(p,c), item);
                        }
                        p++;
                    }
                    c++;
                }
                
                reading.Dispose();
            }
            catch (Exception)
            {
            }
            return textValues;
        }
    }
}
