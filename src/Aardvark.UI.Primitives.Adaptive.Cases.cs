/*
 * Mirrors a two-case leaf value adaptively: each case class keeps its field as a changeable cell
 * and a plain copy, and Update either refreshes the same object when the incoming case matches or
 * returns a new object of the other case. Callers must keep the returned object, because a case
 * switch leaves this one unchanged.
 */
using System;
using Microsoft.FSharp.Core;
using FSharp.Data.Adaptive;
using Adaptify;

namespace Aardvark.UI
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    internal partial class AdaptiveLeafValueNumber : AdaptiveLeafValueCase
    {
        internal ChangeableValue<int> _number_;
        internal int __number;
        
        AdaptiveLeafValueCase AdaptiveLeafValueCase.Update(LeafValue value)
        {
            // A case switch builds a fresh text object instead of reusing this one.
            if (value is LeafValue.Text)
            {
                var value0 = (LeafValue.Text)value;
                string text = value0._text;
                return (new AdaptiveLeafValueText(text));
            }
            else
            {
                // Anything not Text is cast to Number, so any other case would throw
                // InvalidCastException.
                var value0 = (LeafValue.Number)value;
                int number = value0._number;
                Update(number);
                return this;
            }
        }
    }
    
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    internal partial class AdaptiveLeafValueText : AdaptiveLeafValueCase
    {
        internal ChangeableValue<string> _text_;
        internal string __text;
        
        AdaptiveLeafValueCase AdaptiveLeafValueCase.Update(LeafValue value)
        {
            if (value is LeafValue.Text)
            {
                var value0 = (LeafValue.Text)value;
                string text = value0._text;
                // Same case, so this object is updated in place and returned.
                Update(text);
                return this;
            }
            else
            {
                var value0 = (LeafValue.Number)value;
                int number = value0._number;
                return (new AdaptiveLeafValueNumber(number));
            }
        }
    }
}
