/*
 * Enum helpers: getValuesAs unboxes each value Enum.GetValues returns for enumType into a T array,
 * and toInt32Unsafe returns the hash code EqualityComparer<TEnum>.Default gives the value.
 */
using System;
using System.Collections.Generic;

namespace SynoRel
{
    public static class EnumExtension
    {
        public static T[] getValuesAs<T>(Type enumType)
        {
            var vals = Enum.GetValues(enumType);
            var tvals = new T[vals.Length];
            for (var i = 0; i < vals.Length; i++)
                tvals[i] = (T) vals.GetValue(i);

            return tvals;
        }

        public static int toInt32Unsafe<TEnum>(TEnum value) where TEnum : struct
        {
            return EqualityComparer<TEnum>.Default.GetHashCode(value);
        }
    }
}
