/*
 * Static helpers that check chair ids, clear arrays, use reflection to find a constant's name from
 * its value, and compare sbyte arrays in lexicographic order.
 */
using System;
using System.Linq;
using System.Reflection;

namespace GALSATOR
{
    public class Util
    {
        public static bool VALID_CHAIR_ID(short id)
        {
            // Only 0 and 1 are valid chair ids.
            return id >= 0 && id < 2;
        }

        public static void ZeroMemory<T>(T[] buff)
        {
            Array.Clear(buff, 0, buff.Length);
        }

        /// <summary>
        /// Scans the public literal fields of T, which covers consts and enum members, in GetFields
        /// order, and returns "Type.Field" for the first whose value converts to id. Values that
        /// cannot convert to a byte, such as 300 or a string, throw inside Convert and are skipped.
        /// The result is an empty string when nothing matches.
        /// </summary>
        public static string GetConstLable<T>(byte id)
        {
            String name = string.Empty;
            Type type = typeof(T);
            foreach (var field in type.GetFields())
            {
                if (field.IsLiteral && field.IsPublic)  //Enum value
                {
                    try
                    {
                        byte t = Convert.ToByte(field.GetRawConstantValue());
                        if (t == id)
                        {
                            name = type.Name + "." + field.Name;
                            break;
                        }
                    }
                    catch { }
                }
            }
            return name;
        }

        /// <summary>
        /// Works like the byte overload but converts to int. When two constants share a value, the
        /// first one in field order wins.
        /// </summary>
        public static string GetConstLable<T>(int id)
        {
            String name = string.Empty;
            Type type = typeof(T);
            foreach (var field in type.GetFields())
            {
                if (field.IsLiteral && field.IsPublic)  //Enum value
                {
                    try
                    {
                        int t = Convert.ToInt32(field.GetRawConstantValue());
                        if (t == id)
                        {
                            name = type.Name + "." + field.Name;
                            break;
                        }
                    }
                    catch { }
                }
            }
            return name;
        }

        /// <summary>
        /// Compares elements as signed values, so -1 sorts before 1. When the shared prefix is
        /// equal, the longer array is greater: {1,2} compared with {1,2,0} gives -1.
        /// </summary>
        public static int CompByteArray(sbyte[] dat0, sbyte[] dat1)
        {
            int len = Math.Min(dat0.Length, dat1.Length);
            for (int i = 0; i < len; i++)
            {
                sbyte n0 = dat0[i];
                sbyte n1 = dat1[i];
                if (n0 > n1)
                {
                    return 1;
                }
                else if (n0 < n1)
                {
                    return -1;
                }
            }
            return dat0.Length != dat1.Length ? dat0.Length > dat1.Length ? 1 : -1 : 0;
        }
    }
}
