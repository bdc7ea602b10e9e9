namespace ru.evrevex.utils
{
    using System.Collections.Generic;

    /// <summary>
    /// U - общие вспомогательные методы.
    /// </summary>
    public static class U
    {
        /// <summary>
        /// Returns a new array with item at index; the array passed in is left as it was.
        /// </summary>
        public static T[] Insert<T>(T[] array, T item, int index)
        {
            List<T> list = new List<T>(array);
            list.Insert(index, item);
            return list.ToArray();
        }
    }
}
