/*
 * Pairs a key and value typed as object, so any type fits and value types are boxed.
 */
namespace Model
{
    public class ParameterObj
    {
        private object _key;

        public object Key
        {
            get { return _key; }
            set { _key = value; }
        }
        private object _value;

        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
