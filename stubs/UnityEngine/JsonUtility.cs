// Stand-in for Unity's JsonUtility (UnityEngine): public and [SerializeField] fields to and from JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		public static string ToJson(object obj)
		{
			if (obj == null) return "";
			var stream = new MemoryStream();
			var options = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
			using (var writer = new Utf8JsonWriter(stream, options)) writeObject(writer, obj);
			return System.Text.Encoding.UTF8.GetString(stream.ToArray());
		}

		public static T FromJson<T>(string json)
		{
			// Any type is created here, a MonoBehaviour or ScriptableObject too, which Unity's
			// FromJson refuses with an exception.
			object obj = Activator.CreateInstance(typeof(T), true);
			using (var doc = JsonDocument.Parse(json)) readObject(doc.RootElement, obj);
			return (T)obj;
		}

		// Base classes' fields first; the engine's own base classes (Object, MonoBehaviour...) add none.
		static IEnumerable<FieldInfo> fields(Type type)
		{
			var chain = new List<Type>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType) {
				if (typeof(Object).IsAssignableFrom(t) && t.Assembly == typeof(Object).Assembly) break;
				chain.Insert(0, t);
			}
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			return chain.SelectMany(t => t.GetFields(flags)).Where(f =>
				(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && supported(f.FieldType));
		}

		static bool supported(Type type)
		{
			if (type.IsPrimitive || type.IsEnum || type == typeof(string)) return true;
			Type element = elementType(type);
			if (element != null) return elementType(element) == null && supported(element);
			// Fields holding a UnityEngine.Object are left out here, unlike Unity, which writes
			// them as an instanceID.
			if (typeof(Object).IsAssignableFrom(type) || type.Assembly == typeof(object).Assembly || type.IsAbstract || type.IsInterface) return false;
			return type.IsValueType || type.IsDefined(typeof(SerializableAttribute), false);
		}

		static Type elementType(Type type)
		{
			if (type.IsArray) return type.GetArrayRank() == 1 ? type.GetElementType() : null;
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return type.GetGenericArguments()[0];
			return null;
		}

		static void writeObject(Utf8JsonWriter writer, object obj)
		{
			writer.WriteStartObject();
			// Fields come from the runtime type here, so a subclass instance in a base-typed field
			// writes its extra fields; Unity writes only the declared type's.
			foreach (FieldInfo f in fields(obj.GetType())) {
				writer.WritePropertyName(f.Name);
				writeValue(writer, f.FieldType, f.GetValue(obj));
			}
			writer.WriteEndObject();
		}

		static void writeValue(Utf8JsonWriter writer, Type type, object value)
		{
			if (type == typeof(string)) writer.WriteStringValue((string)value ?? "");
			else if (type == typeof(bool)) writer.WriteBooleanValue((bool)value);
			else if (type == typeof(float)) writer.WriteNumberValue((float)value);
			else if (type == typeof(double)) writer.WriteNumberValue((double)value);
			else if (type.IsEnum || type.IsPrimitive) writer.WriteNumberValue(Convert.ToInt64(value));
			else if (elementType(type) != null) {
				Type element = elementType(type);
				writer.WriteStartArray();
				if (value != null)
					foreach (object item in (IEnumerable)value) writeValue(writer, element, item);
				writer.WriteEndArray();
			}
			else writeObject(writer, value ?? Activator.CreateInstance(type, true));
		}

		static void readObject(JsonElement json, object obj)
		{
			if (json.ValueKind != JsonValueKind.Object) return;
			foreach (FieldInfo f in fields(obj.GetType())) {
				if (json.TryGetProperty(f.Name, out JsonElement value))
					f.SetValue(obj, readValue(value, f.FieldType, f.GetValue(obj)));
			}
		}

		static object readValue(JsonElement json, Type type, object current)
		{
			if (type == typeof(string)) return json.ValueKind == JsonValueKind.String ? json.GetString() : json.ValueKind == JsonValueKind.Null ? null : json.GetRawText();
			if (type == typeof(bool)) return json.ValueKind == JsonValueKind.True || (json.ValueKind == JsonValueKind.Number && json.GetDouble() != 0);
			if (type == typeof(float)) return (float)json.GetDouble();
			if (type == typeof(double)) return json.GetDouble();
			if (type.IsEnum) return Enum.ToObject(type, json.TryGetInt64(out long e) ? e : (long)json.GetDouble());
			if (type.IsPrimitive) return Convert.ChangeType(json.TryGetInt64(out long n) ? n : (long)json.GetDouble(), type);
			Type element = elementType(type);
			if (element != null) {
				if (json.ValueKind != JsonValueKind.Array) return current;
				var items = json.EnumerateArray().Select(item => readValue(item, element, null)).ToList();
				if (type.IsArray) {
					Array array = Array.CreateInstance(element, items.Count);
					for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
					return array;
				}
				var list = (IList)Activator.CreateInstance(type);
				foreach (object item in items) list.Add(item);
				return list;
			}
			object target = current ?? Activator.CreateInstance(type, true);
			readObject(json, target);
			return target;
		}
	}
}
