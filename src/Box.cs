/*
 * Keeps objects in a static dictionary under increasing integer keys, so callers can pass an int
 * handle instead of the object. Each Load returns the object once and then removes its entry.
 */
using System.Collections.Generic;

namespace Melralor.ir
{
    public class Box
    {
        private static int Counter = 0;
        private static Dictionary<int, object> Mapper = new Dictionary<int, object>();

        public static int Save(object  Obj)
        {
            Counter++;
            Mapper.Add(Counter, Obj);
            return Counter;
        }

        public static object Load(int  ID)
        {
            return Load<object>(ID);
        }

        /// <summary>
        /// Returns default(T) when the id is unknown or was already loaded. A stored value of
        /// another type throws InvalidCastException, and that entry stays because the Remove comes
        /// after the cast.
        /// </summary>
        public static T Load<T>(int  ID)
        {
            T Res = default(T);

            if (Mapper.ContainsKey(ID))
            {
                Res = (T)Mapper[ID];
            }

            Mapper.Remove(ID);

            return Res;
        }
        
    }
}
