/*
 * Pairs a string Key with a string Value; both start null.
 */
namespace Model
{
    public  class KeyValueModel
    {
       public string Key { get; set; }

       public string Value { get; set; }
    }
}
