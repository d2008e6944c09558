/*
 * Stand-in for System.ComponentModel.Design.ByteViewer, whose SetBytes throws
 * NotImplementedException under Mono. It holds only the members that the program calls and shows
 * the bytes as rows of offset, hex and text.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace System.ComponentModel.Design
{
    public enum DisplayMode
    {
        Hexdump
    }

    public class ByteViewer : TextBox
    {
        private byte[] _bytes = new byte[0];

        public ByteViewer()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Both;
            WordWrap = false;
            Font = new Font(FontFamily.GenericMonospace, 9f);
        }

        public void SetBytes(byte[] bytes)
        {
            _bytes = bytes;
            SetDisplayMode(DisplayMode.Hexdump);
        }

        public void SetDisplayMode(DisplayMode mode)
        {
            StringBuilder sb = new StringBuilder();
            for (int row = 0; row < _bytes.Length; row += 16)
            {
                sb.Append(row.ToString("X8")).Append("  ");
                for (int i = row; i < row + 16; ++i)
                    sb.Append(i < _bytes.Length ? _bytes[i].ToString("X2") + " " : "   ");
                sb.Append(' ');
                for (int i = row; i < row + 16 && i < _bytes.Length; ++i)
                    sb.Append(_bytes[i] >= 32 && _bytes[i] < 127 ? (char)_bytes[i] : '.');
                sb.Append("\r\n");
            }
            Text = sb.ToString();
        }
    }
}
