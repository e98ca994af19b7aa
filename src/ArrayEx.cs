using System;

public static class ArrayEx {
	public static T Get<T>(T[] array, int index) {
		if (array == null || index < 0 || index >= array.Length) {
			return default(T);
		}
		return array[index];
	}

	/// <summary>
	/// A null array grows to index + 1; a negative index throws.
	/// </summary>
	public static void Set<T>(ref T[] array, int index, T value, bool grow) {
		if (array == null || index >= array.Length) {
			if (!grow) {
				return;
			}
			Array.Resize(ref array, index + 1);
		}
		array[index] = value;
	}
}
