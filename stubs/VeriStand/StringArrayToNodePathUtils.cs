// Stand-in for NI VeriStand's node path helper (NationalInstruments.VeriStand assembly, not available here);
// written from its callers in src/. A node path joins node names with '/'; a '/' or '\' inside a name is
// escaped with '\'.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.VeriStand
{
    public static class StringArrayToNodePathUtils
    {
        public static string[] NodePathToStringArray(string nodePath)
        {
            var parts = new List<string>();
            if (string.IsNullOrEmpty(nodePath))
            {
                return parts.ToArray();
            }
            var current = new StringBuilder();
            for (int i = 0; i < nodePath.Length; i++)
            {
                char c = nodePath[i];
                if (c == '\\' && i + 1 < nodePath.Length && (nodePath[i + 1] == '/' || nodePath[i + 1] == '\\'))
                {
                    current.Append(nodePath[++i]);
                }
                else if (c == '/')
                {
                    parts.Add(current.ToString());
                    current.Clear();
                }
                else
                {
                    current.Append(c);
                }
            }
            parts.Add(current.ToString());
            return parts.ToArray();
        }

        public static string PathArrayToString(string[] pathArray)
        {
            return string.Join("/", pathArray.Select(p => p.Replace("\\", "\\\\").Replace("/", "\\/")));
        }
    }
}
