// Stand-in for UnityScript's Array (UnityScript.Lang): the members the scripts call, on a List.
using System.Collections.Generic;

namespace UnityScript.Lang {
public class Array {
	readonly List<object> items;
	public Array(params object[] items) { this.items = new List<object>(items); }
	public object this[int index] { get => items[index]; set => items[index] = value; }
	public int length => items.Count;
	public void Push(object item) => items.Add(item);
	public void Clear() => items.Clear();
}
}
