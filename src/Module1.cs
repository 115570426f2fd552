/*
 * Copies a text file line by line, appending to each line a title-cased label built from it. The
 * path is asked for again until a reader opens, and the output path is derived from it.
 */
using System;
using System.IO;

namespace Title_Localiser
{
    internal static class Module1
    {
        [STAThread]
        public static void Main()
        {
            string original_file = null;
            bool file_ok = false;
            StreamReader sr = null;
            while (file_ok == false)
            {
                try
                {
                    Console.WriteLine("Where and what is the file?");
                    original_file = Console.ReadLine();
                    // Any failure to open the path lands in the catch, and the prompt repeats.
                    sr = new StreamReader(original_file);
                    file_ok = true;
                }
                catch (Exception ex)
                {
                    Microsoft.VisualBasic.Interaction.MsgBox("The original file cannot be found, or it is not a .txt file. Make sure the file extension is at the end of the path.", Microsoft.VisualBasic.MsgBoxStyle.Critical);
                    Console.Clear();
                }
            }

            // copy file
            string copy_name = original_file.Insert(Microsoft.VisualBasic.Strings.Len(original_file) - 4, "_localised");
            // The copy's name has "_localised" before the last four characters, so "a.txt" becomes
            // "a_localised.txt".
            FileStream copy_file = File.Create(copy_name);
            copy_file.Close();
            StreamWriter sw = new StreamWriter(copy_name);

            while (sr.EndOfStream == false)
            {
                string line = sr.ReadLine();
                // Write leaves the row open for the label, so "T_my_title" becomes "T_my_title;My
                // Title;;;;;;;;;;;;x".
                sw.Write(line);
                // Drops the first two characters; a line shorter than that gives an empty title.
                line = Microsoft.VisualBasic.Strings.Mid(line, 3);
                string new_line = "";
                foreach (char c in line)
                {
                    if (c == '_')
                        new_line += " ";
                    else
                    {
                        new_line += c;
                    }
                }

                line = new_line;
                // ToTitleCase follows the current culture and leaves all-uppercase words
                // unchanged.
                sw.WriteLine(";" + System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(line) + ";;;;;;;;;;;;x");
            }
            // Closing the writer flushes its buffered output to the copy.
            sw.Close();
            sr.Close();
            Microsoft.VisualBasic.Interaction.MsgBox("Done localising.", Microsoft.VisualBasic.MsgBoxStyle.OkOnly);
        }
    }
}
