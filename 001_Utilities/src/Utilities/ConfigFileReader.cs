namespace Utilities
{
  /// <summary>
  /// Holds no state; its only member is static.
  /// </summary>
  public class ConfigFileReader
  {
    /// <summary>
    /// Reads from config.
    /// Currently empty.
    /// </summary>
    public static void ReadFromConfig() { }
  }
}
