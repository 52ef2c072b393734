/*
 * Holds the fields of one answer-device key press or sign-in as plain settable properties, with no
 * logic of its own.
 */
namespace Model
{
    /// <summary>
    /// 一次答题器按键（签到）的数据
    /// </summary>
    public class VoteData
    {
        public string BaseTag { get; set; }
        public string KeyId { get; set; }
        public int ValueType { get; set; }
        public string Result { get; set; }
        public double Speed { get; set; }
        public string Time { get; set; }
    }
}
