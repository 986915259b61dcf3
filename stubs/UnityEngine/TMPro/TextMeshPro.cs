// Stand-in for TextMesh Pro's TMPro text components: they hold text, colour, size and gradient, and SetText fills {0}, {1}... with the numbers passed.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public struct VertexGradient
    {
        public Color topLeft, topRight, bottomLeft, bottomRight;
        public VertexGradient(Color color) { topLeft = topRight = bottomLeft = bottomRight = color; }
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public float fontSize { get; set; } = 36f;
        public bool enableVertexGradient { get; set; }
        public VertexGradient colorGradient { get; set; } = new VertexGradient(Color.white);
        public float alpha { get { return color.a; } set { var c = color; c.a = value; color = c; } }

        public void SetText(string text) => this.text = text;
        public void SetText(string format, float arg0) => text = Fill(format, arg0, 0f, 0f);
        public void SetText(string format, float arg0, float arg1) => text = Fill(format, arg0, arg1, 0f);

        // {n} prints the number (whole numbers without decimals, others with up to two);
        // {n:d} with a digit count prints that many decimals; any other {n:spec} is a .NET number format.
        static string Fill(string format, float a0, float a1, float a2)
        {
            if (format == null) return "";
            var sb = new StringBuilder();
            for (int i = 0; i < format.Length; i++)
            {
                int close = format[i] == '{' ? format.IndexOf('}', i) : -1;
                if (close > i + 1 && format[i + 1] >= '0' && format[i + 1] <= '2')
                {
                    string inner = format.Substring(i + 1, close - i - 1);
                    int colon = inner.IndexOf(':');
                    string index = colon < 0 ? inner : inner.Substring(0, colon), spec = colon < 0 ? "" : inner.Substring(colon + 1);
                    if (index.Length == 1)
                    {
                        float v = index == "0" ? a0 : index == "1" ? a1 : a2;
                        sb.Append(FormatNumber(v, spec));
                        i = close;
                        continue;
                    }
                }
                sb.Append(format[i]);
            }
            return sb.ToString();
        }

        static string FormatNumber(float v, string spec)
        {
            var inv = CultureInfo.InvariantCulture;
            if (spec.Length == 0) return v == Math.Floor(v) ? ((double)v).ToString("0", inv) : v.ToString("0.##", inv);
            if (int.TryParse(spec, out int digits)) return v.ToString("F" + digits, inv);
            return v.ToString(spec, inv);
        }
    }

    public class TextMeshProUGUI : TMP_Text { }
}
