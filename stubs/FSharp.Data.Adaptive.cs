// Stand-in for the FSharp.Data.Adaptive package, which is not served here: a changeable cell
// holding its current value, with only the members the sources call.
namespace FSharp.Data.Adaptive
{
    public class ChangeableValue<T>
    {
        public ChangeableValue(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}
