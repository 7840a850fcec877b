using System;

namespace VELRENIA.General.Core 
{
	/// <summary>
	///	Developer-friendly DateTime/Guid wrapper to ease TDD
	/// </summary>
	public interface IActualValueWrapper
	{
		/// <summary>
		/// Valore corrente, emulazione di DateTime.Now. 
		/// </summary>
		DateTime DateTimeNow { get; }

		/// <summary>
		/// Valore del GUID corrente, emulazione di Guid.NewGuid();.
		/// </summary>
		Guid  NewGuid { get; }

		/// <summary>
		/// Valore booleano True, emulazione di true
		/// </summary>
		bool  BooleanTrue { get; }

		/// <summary>
		/// Valore booleano False, emulazione di false
		/// </summary>
		bool BooleanFalse { get; }

		/// <summary>
		/// Pause thread.
		/// </summary>
		/// <param name="milliseconds">the time to wait</param>
		/// <remarks>
		/// Emulazione di Thread.Sleep
		/// </remarks>
		void Sleep(int milliseconds); 
	}
}
