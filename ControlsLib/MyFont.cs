/*
 * Keeps a font's name, integer size and style as plain settable values, so the size can change
 * after the object is created. It holds only managed values.
 */
using System;
using System.Drawing;

namespace ControlsLib
{
    // GDI+에 있는 Font 클래스의 Font 사이즈는 변경이 안되므로 새로이 구현
    // GDI+의 Font대신 MyFont를 사용하게 됨
    public class MyFont : IDisposable
    {
        private int _size;
        private string _name;
        private FontStyle _style;

        public MyFont(string name, int size, FontStyle style)
        {
            _size = size;
            _name = name;
            _style = style;
        }

        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public FontStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        #region IDisposable Members

        /// <summary>
        /// Does nothing, because there is nothing to release. Implementing IDisposable still lets
        /// callers put a MyFont in a using block.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
