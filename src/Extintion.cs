/*
 * Extension helpers: a display label for each MType, an in-place random shuffle of a list, and a
 * wrapper that carries any .NET value where a Java.Lang.Object is needed.
 */
using System;
using System.Collections.Generic;
using Melralor.ir.Model;

namespace Melralor.ir
{
    public static class Extention
    {
        /// <summary>
        /// Any MType value other than the three listed gets an empty string.
        /// </summary>
        public static string GetMType(this MType s)
        {
            switch (s)
            {
                case MType.monaghese:
                    return "مناقصات";
                case MType.mozayede:
                    return "مزایدات";
                case MType.estelam:
                    return "استعلام های";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Fisher–Yates shuffle: at each i it swaps in an element picked from positions i to n-1,
        /// so the list itself is changed and then returned. Example: n = 4, i = 1 and NextDouble
        /// 0.5 give r = 1 + (int)(0.5 * 3) = 2.
        /// </summary>
        public static List<T> Shuffle<T>(this List<T> array)
        {
            var rnd = new Random();
            var n = array.Count;
            for (int i = 0; i < n; i++)
            {
                // NextDouble returns a random number between 0 and 1.
                // ... It is equivalent to Math.random() in Java.
                int r = i + (int)(rnd.NextDouble() * (n - i));
                T t = array[r];
                array[r] = array[i];
                array[i] = t;
            }
            return array;
        }


        public static JavaObject<T> ToJava<T>(this T Value)
        {
            return new JavaObject<T>(Value);
        }

        /// <summary>
        /// Throws InvalidCastException if Value is not a JavaObject&lt;T&gt; with this exact T, and
        /// throws NullReferenceException if Value is null.
        /// </summary>
        public static T FromJava<T>(this object Value)
        {
            return ((JavaObject<T>)Value).Value;
        }
    }

    /// <summary>
    /// Java.Lang.Object subclass that holds a managed value, created by ToJava and read back by
    /// FromJava.
    /// </summary>
    public class JavaObject<T>:Java.Lang.Object
    {
        public T Value { get; set; }

        public JavaObject(T Value)
        {
            this.Value=Value;
        }
    }
}
