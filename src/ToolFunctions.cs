/*
 * Holds editor-wide static state, including the selected tool, the settings given to newly placed
 * particles, the active shell, layer and libraries, and the localization sources, together with
 * small hex conversion helpers. Everything is static, so every caller shares this state, and
 * messages and icons must be assigned before the resource lookups run.
 */
using System;
using VSDSupport;
using System.Windows.Forms;
using Localization;

namespace FX_Generator_Components
{
    public class ToolFunctions
    {
        public static ColorPanel colorPanel;

        public enum ProtectionType
        {
            SystemRegistry,
            SentinelKey,
            MixedProtection
        };

        public enum ToolType
        {
            Selection = 0,
            PlaceParticle = 1,
            CreateLine = 2,
            CreateCircle = 3,
            CreatePolygon = 4,
            FillArea = 5,
            PlotImage = 6,
            Camera = 7,
            ResizePlane = 8,
            RotatePlane = 9,
            MovePlane = 10,
            Eraser = 11
        };

        public static ToolType selectedTool = ToolType.Selection;

        /// <summary>
        /// Returns a mesage from the resource manager
        /// "select a layer to continue..." -> "Selecione um layer para continuar..."
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetResourceMessage(string key)
        {
            string value = messages.getMessage(key);
            return value;
        }

        /// <summary>
        /// The icon's bitmap is a temporary that is disposed on return; the caller receives a new
        /// bitmap scaled to width by height.
        /// </summary>
        public static System.Drawing.Bitmap GetResourceIcon(string key, int width, int height)
        {
            using (System.Drawing.Bitmap icon = icons.getIcon(key).ToBitmap())
                return new System.Drawing.Bitmap(icon, width, height);
        }

        /// <summary>
        /// These settings, with the 16-entry particleColors palette and particleName, are what
        /// ShellFunctions.CreateLayerParticle copies into each new particle.
        /// </summary>
        public static int colorIndex;
        public static int particleSize;
        public static int duration;
        public static int tailLength;
        public static int[] particleColors = new int[16];
        public static string particleName;
        public static string[] soundFiles = null;
        public static Shell activeShell = null;
        public static EffectLibrary templateLibrary = null;
        public static EffectLibrary effectLibrary = null;
        public static string pathLibrary = null;
        public static Layer activeLayer = null;

        // Mensagens
        public static Localization.SDLocalization.MsgTexts messages = null;
        // Imagens
        public static Localization.SDLocalization.IconSet icons = null;

        /// <summary>
        /// Reads only the first character and accepts uppercase hex digits; lowercase letters,
        /// other characters and an empty string all give 0.
        /// </summary>
        public static int GetNibValue(string c)
        {
            if (c.StartsWith("0"))
                return 0;
            if (c.StartsWith("1"))
                return 1;
            if (c.StartsWith("2"))
                return 2;
            if (c.StartsWith("3"))
                return 3;
            if (c.StartsWith("4"))
                return 4;
            if (c.StartsWith("5"))
                return 5;
            if (c.StartsWith("6"))
                return 6;
            if (c.StartsWith("7"))
                return 7;
            if (c.StartsWith("8"))
                return 8;
            if (c.StartsWith("9"))
                return 9;
            if (c.StartsWith("A"))
                return 10;
            if (c.StartsWith("B"))
                return 11;
            if (c.StartsWith("C"))
                return 12;
            if (c.StartsWith("D"))
                return 13;
            if (c.StartsWith("E"))
                return 14;
            if (c.StartsWith("F"))
                return 15;
            return 0;
        }

        /// <summary>
        /// Inverse of GetNibValue for 0 to 15; any other value gives an empty string.
        /// </summary>
        public static string GetNib(int v)
        {
            switch (v)
            {
                case 0: return "0";
                case 1: return "1";
                case 2: return "2";
                case 3: return "3";
                case 4: return "4";
                case 5: return "5";
                case 6: return "6";
                case 7: return "7";
                case 8: return "8";
                case 9: return "9";
                case 10: return "A";
                case 11: return "B";
                case 12: return "C";
                case 13: return "D";
                case 14: return "E";
                case 15: return "F";
            }
            return "";
        }


        /// <summary>
        /// Builds the value digit by digit from the left, so "1A" gives 1*16 + 10 = 26; characters
        /// GetNibValue does not accept count as 0, and more than eight digits wrap past the int
        /// range.
        /// </summary>
        public static int GetIntFromHex(string str)
        {
            int nib;
            int result = 0;
            for (int i = 0; i < str.Length; i++)
            {
                nib = GetNibValue(str.Substring(i, 1));
                result = result * 16 + nib;
            }
            return result;
        }

        /// <summary>
        /// Emits digits from the lowest up and left-pads to six, so 26 gives "00001A"; zero and
        /// negative values give "000000", and values longer than six digits keep all their digits.
        /// </summary>
        public static string GetHexFromInt(int v)
        {
            string str = "";
            while (v > 0)
            {
                str = GetNib(v%16) + str;
                v /= 16;
            }
            while (str.Length < 6)
                str = "0" + str;
            return str;
        }

        /// <summary>
        /// Replaces every asterisk in format with param; a format without one comes back unchanged.
        /// </summary>
        public static string FormatString(string format, string param)
        {
            string result = format;
            if (result.Contains("\x002A"))//*
                result = result.Replace("\x002A", param);
            return result;
        }

    }
}
