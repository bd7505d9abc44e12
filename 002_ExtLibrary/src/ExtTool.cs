using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace ExtLibrary
{
    public static class ExtTool
    {
        /// <summary>
        /// Null and empty input both return an empty string, never null.
        /// </summary>
        public static string UppercaseFirst(this string s)
        {
            // Check for empty string.  
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            // Return char and concat substring.  
            char[] a = s.ToCharArray();
            // Only the first character changes, using the current culture, so "english" becomes
            // "English".
            a[0] = char.ToUpper(a[0]);
            return new string(a);
        }


        /// <summary>
        /// Copies the items at call time; later changes to the source are not reflected.
        /// </summary>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> enumerable)
        {
            return new ObservableCollection<T>(enumerable);
        }

        /// <summary>
        /// Copies the properties from one object to another object
        /// </summary>
        /// <param name="source">The source object</param>
        /// <param name="dest">The destination object that will receive the properties.</param>
        public static void CopyProperties(object source, object dest)
        {
            Type sourceType = source.GetType();
            Type destType = dest.GetType();

            // Properties match by name only. Pairs where the source cannot be read or the target
            // cannot be written are skipped, and mismatched types make SetValue throw.
            foreach (var sp in sourceType.GetProperties())
            {
                foreach (var dp in destType.GetProperties())
                {
                    if (sp.Name == dp.Name)
                    {
                        if (!sp.CanRead || !dp.CanWrite)
                        {
                            break;
                        }

                        dp.SetValue(dest, sp.GetValue(source, null), null);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search that checks each child before descending into it. Returns the first T
        /// found below parent, never parent itself, and null if there is none.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent) where T: DependencyObject
        {
            if (parent == null) return null;
            T foundChild = null;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                // If the child is not of the request child type child
                foundChild = child as T;
                if (foundChild != null)
                    break;

                // Recursively drill down the tree
                foundChild = FindChild<T>(child);
                
                // If the child is found, break so we do not overwrite the found child
                if (foundChild != null)
                    break;
            }
            return foundChild;
        }
    }
}
