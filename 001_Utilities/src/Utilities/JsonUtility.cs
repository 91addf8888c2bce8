/*
 * Writes one Fruit as JSON to a named file, and parses a named file as a JSON array of Fruit.
 */
using System;
using System.IO;
using FruitDelivery.Interfaces.DTO;
using Newtonsoft.Json;

namespace Utilities
{
  public class JsonUtility
  {
    public void Serialize(String fileName, Fruit fruit)
    {
      JsonSerializer serializer = new JsonSerializer();
      // CreateText replaces any existing file at that path.
      using (StreamWriter sw = File.CreateText(fileName))
      using (JsonTextWriter writer = new JsonTextWriter(sw))
        serializer.Serialize(writer, fruit);
    }

    public void DeSerialize(String fileName)
    {
      JsonSerializer serializer = new JsonSerializer();
      // OpenText throws if the file does not exist.
      using (StreamReader sr = File.OpenText(fileName))
      using (JsonTextReader jsonReader = new JsonTextReader(sr))
      {
        serializer.Deserialize<Fruit[]>(jsonReader);
      }
    }
  }
}
