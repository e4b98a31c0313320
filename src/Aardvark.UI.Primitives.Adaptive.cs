/*
 * Adaptive wrappers for number and text leaf values. Each keeps a plain copy of its value next to
 * a ChangeableValue seeded with the same value, and Update writes the ChangeableValue only when
 * the new value differs from that copy.
 */
using FSharp.Data.Adaptive;

namespace Aardvark.UI
{
    /// <summary>
    /// The adaptive form of one LeafValue case. Update returns the case the caller must keep.
    /// </summary>
    public interface AdaptiveLeafValueCase
    {
        AdaptiveLeafValueCase Update(LeafValue value);
    }

    internal partial class AdaptiveLeafValueNumber
    {
        public AdaptiveLeafValueNumber(int number)
        {
            __number = number;
            _number_ = new ChangeableValue<int>(number);
        }

        public void Update(int number)
        {
            // An equal number returns without touching _number_, so nothing reading it sees a
            // write.
            if (number != __number)
            {
                __number = number;
                _number_.Value = number;
            }
        }
    }

    internal partial class AdaptiveLeafValueText
    {
        public AdaptiveLeafValueText(string text)
        {
            __text = text;
            _text_ = new ChangeableValue<string>(text);
        }

        public void Update(string text)
        {
            // String != compares contents, so text equal to the current text, such as "a" after
            // "a", writes nothing.
            if (text != __text)
            {
                __text = text;
                _text_.Value = text;
            }
        }
    }
}
