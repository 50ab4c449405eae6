namespace ExtensionMethods
{
	/// <summary>
	/// UnityScript's array length, as the converted scripts call it.
	/// </summary>
	public static class ArrayExtensions
	{
		public static int get_length(this System.Array array)
		{
			return array.Length;
		}
	}
}
