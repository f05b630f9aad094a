// Stand-in for the ES2 save plug-in: each key is a JSON file in Application.persistentDataPath,
// so what is saved outlives the program.
using System.IO;
using System.Text.Json;

public static class ES2 {
	static string PathOf(string key) => Path.Combine(UnityEngine.Application.persistentDataPath, key);

	public static void Save<T>(T data, string key) {
		Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
		File.WriteAllText(PathOf(key), JsonSerializer.Serialize(data));
	}

	public static bool Exists(string key) => File.Exists(PathOf(key));
	public static T Load<T>(string key) => JsonSerializer.Deserialize<T>(File.ReadAllText(PathOf(key)));
	public static T[] LoadArray<T>(string key) => Load<T[]>(key);
}
