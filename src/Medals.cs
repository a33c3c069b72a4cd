using System;
using System.IO;

namespace XnaAnimationCreator
{
    /// <summary>
    /// The medals owned. The save file, medals.sav in the program's folder, holds one line per
    /// medal, True or False, in the order S1, S2, G1, G2.
    /// </summary>
    public static class Medals
    {
        public static bool Medal3S1;
        public static bool Medal3S2;
        public static bool Medal3G1;
        public static bool Medal3G2;

        private static string FilePath { get { return XnaGeneral.FullPath("medals.sav"); } }

        public static void SaveGame()
        {
            File.WriteAllLines(FilePath, new[] { Medal3S1.ToString(), Medal3S2.ToString(), Medal3G1.ToString(), Medal3G2.ToString() });
        }

        public static void LoadGame()
        {
            if (!File.Exists(FilePath))
                return;
            string[] lines = File.ReadAllLines(FilePath);
            Medal3S1 = bool.Parse(lines[0]);
            Medal3S2 = bool.Parse(lines[1]);
            Medal3G1 = bool.Parse(lines[2]);
            Medal3G2 = bool.Parse(lines[3]);
        }
    }

    public static class XnaGeneral
    {
        public static void DisplayError(string message)
        {
            Console.Error.WriteLine(message);
        }

        /// <summary>
        /// Paths are written with backslashes and are relative to the program's folder.
        /// </summary>
        public static string FullPath(string path)
        {
            return Path.Combine(AppContext.BaseDirectory, path.Replace('\\', Path.DirectorySeparatorChar));
        }
    }
}
