using System.Collections.Generic;

namespace MyProjectInfo
{
    public static class PubMathMethod
    {
        /// <summary>
        /// 删除数组中标记为true的项
        /// </summary>
        public static void UpDateArray<T>(ref T[] arr, bool[] remove)
        {
            List<T> list = new List<T>();
            for (int i = 0; i < arr.Length; i++)
            {
                if (!remove[i])
                {
                    list.Add(arr[i]);
                }
            }
            arr = list.ToArray();
        }

        /// <summary>
        /// 交换两项
        /// </summary>
        public static void SwapEach<T>(ref T a, ref T b)
        {
            T t = a;
            a = b;
            b = t;
        }
    }
}
