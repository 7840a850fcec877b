using System;

namespace   VELRENIA.General 
{
	#region Tuple<T1, T2, T3>
	/// <summary>
	/// Tuple of three types
	/// </summary>
	public class Tuple<T1, T2, T3> : Tuple<T1, T2>
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="Tuple{T1,T2,T3}"/> class.
        /// </summary>
        /// <param name="item1">The item1.</param>
        /// <param name="item2">The item2.</param>
        /// <param name="item3">The item3.</param>
		public Tuple(T1 item1, T2 item2, T3 item3)
			: base(item1, item2)
		{
			Item3 = item3;
		}

		/// <summary>
		/// Gets the 3rd item.
		/// </summary>
		/// <value>The 3rd item.</value>
		public T3 Item3 { get; private set; }
    } // end of class Tuple
	#endregion
}
