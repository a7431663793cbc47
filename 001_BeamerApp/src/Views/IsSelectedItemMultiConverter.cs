/*
 * Multi-binding converter that reports whether its first two bound values are the same object.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BeamerApp.Views;

internal class IsSelectedItemMultiConverter : IMultiValueConverter
{
	/// <summary>
	/// Object == compares references, so two equal but distinct objects give false; fewer than two
	/// values throws.
	/// </summary>
	public object? Convert(object?[] values, Type targetType, object? parameter, CultureInfo culture) => values[0] == values[1];

    public object?[]? ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture) => throw new NotImplementedException();
}
