namespace VELRENIA.Security
{
	internal static class ArrayExtensions
	{
		public static bool HasItems<T>(T[] array)
		{
			return array != null && array.Length > 0;
		}
	}
}
