using System.Collections.Generic;

namespace ExtensityMethodLibrary
{
    public static class ExtensityMethod
    {
        /// <summary>
        /// Drops null and destroyed items (a destroyed object is null only through UnityEngine.Object's ==).
        /// </summary>
        public static void ClearNullItem<T>(ref List<T> list)
        {
            list.RemoveAll(item => item is UnityEngine.Object o ? o == null : item == null);
        }
    }
}
