// Replacement of Small Basic's Program, Math, File, TextWindow and SmallBasicApplication, with only
// the members the game calls. TextWindow is the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Microsoft.SmallBasic.Library
{
    public static class Program
    {
        public static Primitive Directory => Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
    }

    public static class Math
    {
        private static readonly Random random = new Random();

        public static Primitive Pi => System.Math.PI;

        public static Primitive GetRandomNumber(Primitive maxNumber) => random.Next(1, (int)maxNumber.Number + 1);

        public static Primitive Sin(Primitive angle) => System.Math.Sin(angle.Number);
    }

    public static class File
    {
        // The game builds Windows paths; here a backslash is read as the folder separator.
        internal static string LocalPath(Primitive path) => path.ToString().Replace('\\', Path.DirectorySeparatorChar);

        public static Primitive ReadLine(Primitive filePath, Primitive lineNumber)
        {
            string path = LocalPath(filePath);
            if (!System.IO.File.Exists(path))
                return "";
            string[] lines = System.IO.File.ReadAllLines(path);
            int n = (int)lineNumber.Number;
            return n >= 1 && n <= lines.Length ? lines[n - 1] : "";
        }

        /// <summary>
        /// Returns nothing, while Small Basic's File.WriteLine reports SUCCESS or FAILED.
        /// </summary>
        public static void WriteLine(Primitive filePath, Primitive lineNumber, Primitive contents)
        {
            string path = LocalPath(filePath);
            var lines = System.IO.File.Exists(path) ? new List<string>(System.IO.File.ReadAllLines(path)) : new List<string>();
            int n = (int)lineNumber.Number;
            while (lines.Count < n)
                lines.Add("");
            lines[n - 1] = contents.ToString();
            System.IO.File.WriteAllLines(path, lines);
        }
    }

    public static class TextWindow
    {
        public static Primitive ForegroundColor
        {
            set
            {
                if (Enum.TryParse(value.ToString(), true, out ConsoleColor color))
                    Console.ForegroundColor = color;
            }
        }

        public static void Write(Primitive data) => Console.Write(data.ToString());

        public static void WriteLine(Primitive data) => Console.WriteLine(data.ToString());

        // The end of standard input ends the program, as closing the text window does.
        public static Primitive Read()
        {
            string line = Console.ReadLine();
            if (line == null)
                Environment.Exit(0);
            return line;
        }

        /// <summary>
        /// Text that is not a number gives 0 here, while Small Basic's ReadNumber accepts only
        /// numeric keys as the line is typed.
        /// </summary>
        public static Primitive ReadNumber() => Read().Number;
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram() => Console.OutputEncoding = Console.InputEncoding = new UTF8Encoding(false);
    }
}
