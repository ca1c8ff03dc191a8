public static class YaRandomize
{
	/// <summary>
	/// Shuffles each column's items among the rows: every item stays in its column.
	/// </summary>
	public static void Shuffle2D<T> (T[,] array)
	{
		for (int j = 0; j < array.GetLength (1); j++)
		{
			for (int i = array.GetLength (0) - 1; i > 0; i--)
			{
				int k = UnityEngine.Random.Range (0, i + 1);
				T temp = array [i, j];
				array [i, j] = array [k, j];
				array [k, j] = temp;
			}
		}
	}
}
