/*
 * Keeps text in a static dictionary keyed by path rather than on disk, so contents last only while
 * the process runs and every caller shares them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TorriRo.IO
{
    public class AVFile
    {
        static Dictionary<string, string> m_FakeFileIO = new Dictionary<string, string>();

        public static void WriteAllText(string path, string contents)
        {
            if (m_FakeFileIO.ContainsKey(path))
            {
                m_FakeFileIO[path] = contents;
            }
            else
            {
                m_FakeFileIO.Add(path, contents);
            }
        }

        public static string ReadAllText(string path)
        {
            // A path never written throws KeyNotFoundException, so check Exists first.
            return m_FakeFileIO[path];
        }

        public static bool Exists(string path)
        {
            return m_FakeFileIO.ContainsKey(path);
        }
    }
}
