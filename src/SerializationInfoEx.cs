using System.Runtime.Serialization;

// A key that an older save lacks keeps the field's value.
public static class SerializationInfoEx {
	/// <summary>
	/// Scans the entries first because GetValue throws SerializationException on an absent key.
	/// Without a match, the ref value keeps whatever the caller set.
	/// </summary>
	static void MyGet<T>(SerializationInfo info, ref T value, string key) {
		foreach (SerializationEntry entry in info) {
			if (entry.Name == key) {
				// The stored value is converted to T. A value that cannot be converted throws.
				value = (T)info.GetValue(key, typeof(T));
				return;
			}
		}
	}

	public static void MyGetInt(this SerializationInfo info, ref int value, string key) { MyGet(info, ref value, key); }
	public static void MyGetLong(this SerializationInfo info, ref long value, string key) { MyGet(info, ref value, key); }
	public static void MyGetByte(this SerializationInfo info, ref byte value, string key) { MyGet(info, ref value, key); }
	public static void MyGetBool(this SerializationInfo info, ref bool value, string key) { MyGet(info, ref value, key); }
	public static void MyGetString(this SerializationInfo info, ref string value, string key) { MyGet(info, ref value, key); }
	public static void MyGetObject<T>(this SerializationInfo info, ref T value, string key) { MyGet(info, ref value, key); }
}
