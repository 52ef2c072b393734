/*
 * Lenient integer conversion: " 42 " gives 42, while null, "", "4.5" or out-of-range text give 0.
 */
namespace Comm
{
    public static class StringExt
    {
        /// <summary>
        /// 转为整数，空或非数字时为 0
        /// </summary>
        public static int SafeToInt(this string s)
        {
            int value;
            return int.TryParse((s ?? "").Trim(), out value) ? value : 0;
        }
    }
}
