using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public static class StSerializer {
	public static byte[] SerializeObj(object obj) {
		using (var stream = new MemoryStream()) {
			// Every object in the graph must be marked Serializable, or Serialize throws.
			new BinaryFormatter().Serialize(stream, obj);
			return stream.ToArray();
		}
	}

	public static object DeserializeObj(byte[] data) {
		// Missing data gives null instead of an exception.
		if (data == null) {
			return null;
		}
		using (var stream = new MemoryStream(data)) {
			return new BinaryFormatter().Deserialize(stream);
		}
	}
}
