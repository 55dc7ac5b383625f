/*
 * Compares two objects of type T by the value of one property, read through a PropertyDescriptor,
 * so a list can be sorted on that property in either direction. Setting the descriptor picks a
 * comparer for the property's type, and Compare scales that comparer's result by the stored
 * direction sign; SetPropertyAndDirection lets one instance be reused for a new sort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace MyPropertyComparer
{
    // SEE http://stackoverflow.com/questions/2148087/sortablebindinglistt-doesnt-support-more-than-one-property-sorting
    public class PropertyComparer<T> : IComparer<T>
    {
        private IComparer comparer;
        private PropertyDescriptor propertyDescriptor;
        private int reverse;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            SetPropertyDescriptor(property);
            SetListSortDirection(direction);
        }

        #region IComparer<T> Members

        public int Compare(T x, T y)
        {
            return reverse*comparer.Compare(propertyDescriptor.GetValue(x), propertyDescriptor.GetValue(y));
        }

        #endregion

        private void SetPropertyDescriptor(PropertyDescriptor descriptor)
        {
            propertyDescriptor = descriptor;
            // Comparer<> is closed over the property's type and its static Default read by
            // reflection; an int property yields Comparer<int>.Default, used through the
            // non-generic IComparer.
            Type comparerForPropertyType = typeof (Comparer<>).MakeGenericType(descriptor.PropertyType);
            comparer = (IComparer) comparerForPropertyType.InvokeMember("Default",
                BindingFlags.GetProperty | BindingFlags.Static | BindingFlags.Public, null, null, null);
        }

        private void SetListSortDirection(ListSortDirection direction)
        {
            // Multiplying by -1 flips the comparer's sign, so descending order needs no second
            // comparer.
            reverse = direction == ListSortDirection.Ascending ? 1 : -1;
        }

        public void SetPropertyAndDirection(PropertyDescriptor descriptor,
            ListSortDirection direction)
        {
            SetPropertyDescriptor(descriptor);
            SetListSortDirection(direction);
        }
    }
}
