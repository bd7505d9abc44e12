/*
 * Markup extension that yields Count consecutive integers starting at Start. It returns an int
 * array, or an object array of converted values when NumType is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Markup;

namespace ExtLibrary.MarkupTools
{
    public class RangeExtension : MarkupExtension
    {
        public int Start { get; set; }
        public int Count { get; set; }
        public Type NumType { get; set; }

        public RangeExtension() { }

        public RangeExtension(int start, int count) 
        {
            Start = start;
            Count = count;
        }

        public override object ProvideValue(IServiceProvider serviceProvider) 
        {
            // With Start 1 and Count 3 this gives 1, 2, 3. A negative Count makes Enumerable.Range
            // throw ArgumentOutOfRangeException.
            IEnumerable<int> numbers = Enumerable.Range(Start, Count);
            if (NumType == null) 
            {
                return numbers.ToArray();
            }
            // With NumType set to double, the result is an object array of boxed 1.0, 2.0 and 3.0.
            return numbers.Select(n => Convert.ChangeType(n, NumType)).ToArray();
        }
    }
}
