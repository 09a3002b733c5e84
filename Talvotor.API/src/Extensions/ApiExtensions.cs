using System.Linq;

namespace Talvotor.API.Extensions
{
	public static class ApiExtensions
	{
		/// <summary>
		/// Checks if the <see cref="System.Collections.Generic.IEnumerable{T}" /> object is <c>null</c> or empty.
		/// </summary>
		/// <typeparam name="T">The type of the <see cref="System.Collections.Generic.IEnumerable{T}" /> object</typeparam>
		/// <param name="self">The object to check</param>
		/// <returns><c>True</c> if the input object is <c>null</c> or empty; <c>False</c> otherwise</returns>
		public static bool IsNullOrEmpty<T> (this System.Collections.Generic.IEnumerable<T> self)
		{
			// Null is tested first because Any() throws on null; Any() starts enumerating, so a
			// single-pass sequence may lose its first item.
			return self == null || !self.Any ();
		}

		/// <summary>
		/// Iterates through the input object and applies the passed action to each element
		/// </summary>
		/// <typeparam name="T">The type of the <see cref="System.Collections.Generic.IEnumerable{T}" /> object</typeparam>
		/// <param name="self">The input object</param>
		/// <param name="action">The action to be applied to each element of the input object</param>
		public static void ForEach<T> (this System.Collections.Generic.IEnumerable<T> self, System.Action<T> action)
		{
			// A null sequence throws here; a null action only fails once an element exists.
			foreach (T element in self) {
				action (element);
			}
		}
	}
}
