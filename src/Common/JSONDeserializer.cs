using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

/// <summary>
/// The game's JSON: enums are written by name and members marked [JsonFx.Json.JsonIgnore] are left
/// out. Get&lt;Dictionary&lt;string,object&gt;&gt; gives plain shapes: objects as
/// Dictionary&lt;string,object&gt;, arrays as object[], whole numbers as int, other numbers as double.
/// </summary>
public static class JSONDeserializer
{
	static readonly JsonSerializerSettings mSettings = new JsonSerializerSettings
	{
		ContractResolver = new JsonFxIgnoreResolver(),
		Converters = { new StringEnumConverter() },
		DateParseHandling = DateParseHandling.None
	};

	public static T Get<T>(string json)
	{
		if (typeof(T) == typeof(Dictionary<string, object>) || typeof(T) == typeof(object[]) || typeof(T) == typeof(object))
		{
			JsonTextReader reader = new JsonTextReader(new StringReader(json));
			reader.DateParseHandling = DateParseHandling.None;
			return (T)ToPlain(JToken.ReadFrom(reader));
		}
		return JsonConvert.DeserializeObject<T>(json, mSettings);
	}

	public static string Set<T>(T obj)
	{
		return JsonConvert.SerializeObject(obj, typeof(T), mSettings);
	}

	static object ToPlain(JToken token)
	{
		switch (token.Type)
		{
			case JTokenType.Object:
				Dictionary<string, object> dic = new Dictionary<string, object>();
				foreach (JProperty property in ((JObject)token).Properties())
					dic[property.Name] = ToPlain(property.Value);
				return dic;
			case JTokenType.Array:
				JArray array = (JArray)token;
				object[] items = new object[array.Count];
				for (int i = 0; i < items.Length; i++)
					items[i] = ToPlain(array[i]);
				return items;
			case JTokenType.Integer:
				object value = ((JValue)token).Value;
				if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
					return (int)(long)value;
				return value;
			case JTokenType.Float:
				// 2.0 comes back as int 2, the way a whole number is written.
				double d = (double)token;
				if (d == Math.Floor(d) && d >= int.MinValue && d <= int.MaxValue)
					return (int)d;
				return d;
			case JTokenType.Null:
			case JTokenType.Undefined:
				return null;
			default:
				return ((JValue)token).Value;
		}
	}

	// Leaves out the members JsonFx would leave out.
	class JsonFxIgnoreResolver : DefaultContractResolver
	{
		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
		{
			JsonProperty property = base.CreateProperty(member, memberSerialization);
			if (member.IsDefined(typeof(JsonFx.Json.JsonIgnoreAttribute), true))
				property.Ignored = true;
			return property;
		}
	}
}
