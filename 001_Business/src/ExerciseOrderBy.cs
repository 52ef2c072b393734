/*
 * Compares two exercises by difficulty level, so a sort using it puts easier exercises first and
 * null entries after all non-null ones.
 */
using Model;
using System;
namespace Business
{
    /// <summary>
    /// 练习排序方式(目前只有难度一种，且不需要用户参与)
    /// </summary>
    public static class ExerciseOrderBy
    {

        /// <summary>
        /// 根据练习的难度进行排序
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static int CompareByLevel(ExerciseModel x, ExerciseModel y)
        {
            // 如果x为null
            if (x == null)
            {
                // 如果y也为null
                if (y == null)
                {
                    // Two nulls count as equal, so their relative order is left to the sort.
                    return 0;
                }
                else
                {
                    // 如果x为null，而y不为null
                    return 1;
                }

            }
            else
            {
                if (y == null)
                {
                    // A present x sorts before a null y, which mirrors the 1 returned above.
                    return -1;
                }
                else
                {
                    // With levels 2 and 5, the result is negative, so the level-2 exercise comes
                    // first.
                    return x.difficulty_level.CompareTo(y.difficulty_level);
                }
            }
        }
    }//end of class
}
