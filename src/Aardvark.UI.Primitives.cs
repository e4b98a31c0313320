using System;

namespace Aardvark.UI
{
    /// <summary>
    /// The value of a leaf: a Number holding an int, or a Text holding a string.
    /// </summary>
    [Serializable]
    public class LeafValue
    {
        internal LeafValue()
        {
        }

        public static LeafValue NewNumber(int _number) => new Number(_number);
        public static LeafValue NewText(string _text) => new Text(_text);

        [Serializable]
        public class Number : LeafValue
        {
            internal readonly int _number;

            internal Number(int _number)
            {
                this._number = _number;
            }
        }

        [Serializable]
        public class Text : LeafValue
        {
            internal readonly string _text;

            internal Text(string _text)
            {
                this._text = _text;
            }
        }
    }
}
