using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System;

namespace calmeno.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Extends the 'string.EndsWith()' function accepting an array of strings instead of only one.
        /// </summary>
        /// <param name="str">Input string</param>
        /// <param name="array">List of strings</param>
        /// <returns>True if str ends with one of the strings in list</returns>
        public static bool EndsWith(this string str, string[] array)
        {
            // Uses the culture-sensitive EndsWith overload and stops at the first match. An empty
            // array gives false, and an empty string in the array always matches.
            for (int i = 0; i < array.Length; i++)
            {
                if (str.EndsWith(array[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ersetzt an bestimmter Stelle im String den Char durch einen neuen
        /// </summary>
        /// <param name="input">Input string</param>
        /// <param name="index">Stelle im String</param>
        /// <param name="newChar">neuer Char</param>
        /// <returns>Gibt String mit ersetztem Char zurück</returns>
        public static string ReplaceAt(this string input, int index, char newChar)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            // Strings are immutable, so the change is made on a copy. An index outside 0 to Length
            // - 1 throws IndexOutOfRangeException.
            char[] chars = input.ToCharArray();
            chars[index] = newChar;
            return new string(chars);
        }

        /// <summary>
        /// Kopiert die Werte aller öffentlichen Eigenschaften von 'source' nach 'dest', sofern der Zieltyp
        /// die gleichnamige Eigenschaft im öffentlichen Bereich definiert (und zwar zum Lesen & Schreiben) hat.
        /// </summary>
        /// <typeparam name="T">Typ des Quellobjektes.</typeparam>
        /// <typeparam name="TU">Typ des Zielobjektes.</typeparam>
        /// <param name="source">Quellobjekt</param>
        /// <param name="dest">Zielobjekt</param>
        public static void CopyPropertiesTo<T, TU>(this T source, TU dest)
        {
            // Properties come from the static types T and TU, not the runtime types, so properties
            // that exist only on a derived runtime type are skipped. Names match case-sensitively,
            // and a type mismatch makes SetValue throw.
            List<PropertyInfo> SourceProperties = typeof(T).GetProperties().Where(x => x.CanRead).ToList();
            List<PropertyInfo> destProperties = typeof(TU).GetProperties().Where(x => x.CanWrite).ToList();

            foreach (var sourceProp in SourceProperties)
            {
                if (destProperties.Any(x => x.Name == sourceProp.Name))
                {
                    var p = destProperties.First(x => x.Name == sourceProp.Name);
                    if (p.CanWrite)
                        p.SetValue(dest, sourceProp.GetValue(source, null), null);
                }
            }
        }
    }
}
