using System;

namespace Utilities
{
  public static class Check
  {
    public static void IsNotNull(object value, string message)
    {
      if (value == null)
        throw new ArgumentNullException(message);
    }
  }
}
