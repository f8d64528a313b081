// Stand-in for the maker's Localization library (SDLocalization), which no registry serves.
// MsgTexts reads the message texts from a plain text file of "key=text" lines; IconSet has
// no icon art, so every key gives the same blank placeholder icon.
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Localization.SDLocalization
{
    public class MsgTexts
    {
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public MsgTexts(string fileName)
        {
            foreach (string line in File.ReadAllLines(fileName))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                    texts[line.Substring(0, separator)] = line.Substring(separator + 1);
            }
        }

        /// <summary>The text of the key; a key that the file lacks gives the key itself.</summary>
        public string getMessage(string key)
        {
            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }
    }

    public class IconSet
    {
        public Icon getIcon(string key)
        {
            using (Bitmap blank = new Bitmap(32, 32))
                return Icon.FromHandle(blank.GetHicon());
        }
    }
}
