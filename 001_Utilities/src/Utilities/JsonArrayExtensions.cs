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
      using (var streamReader = reader)
      using (JsonTextReader writer = new JsonTextReader(reader))
      {
        IList<Fruit> fruit = serializer.Deserialize<Fruit[]>(writer);
        return fruit;
      }
		}

		public static void Serialize(this Fruit fruit, String fileName)
		{
      JsonSerializer serializer = new JsonSerializer();
      using (StreamWriter sw = File.CreateText(fileName))
      using (JsonTextWriter writer = new JsonTextWriter(sw))
        serializer.Serialize(writer, fruit);
		}
	}
}
