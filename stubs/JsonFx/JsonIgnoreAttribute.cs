// Stand-in for JsonFx (JsonFx.Json.JsonIgnoreAttribute): marks members the game's JSON leaves out (JSONDeserializer honours it).
using System;

namespace JsonFx.Json
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class JsonIgnoreAttribute : Attribute
	{
	}
}
