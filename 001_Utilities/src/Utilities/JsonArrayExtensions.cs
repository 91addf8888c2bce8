/*
 * Extension methods read a JSON array of Fruit from a stream reader and write a single Fruit as
 * JSON to a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FruitDelivery.Interfaces.DTO;
using Newtonsoft.Json;

namespace Utilities
{
	public static class JsonArrayExtensions
	{
		public static IList<Fruit> Deserialize(this StreamReader reader)
		{
			JsonSerializer serializer = new JsonSerializer();
      // Disposes the caller's reader, so it is unusable after this call.
      using (reader)
      using (JsonTextReader jsonReader = new JsonTextReader(reader))
      {
        return serializer.Deserialize<Fruit[]>(jsonReader);
      }
		}

		public static void Serialize(this Fruit fruit, String fileName)
		{
      JsonSerializer serializer = new JsonSerializer();
      // Overwrites any existing file.
      using (StreamWriter sw = File.CreateText(fileName))
      using (JsonTextWriter writer = new JsonTextWriter(sw))
        serializer.Serialize(writer, fruit);
		}
	}
}
