/*
 * Guards arguments by throwing ArgumentNullException, named after the parameter, when null.
 */
using System;

namespace Utilities
{
  public static class Check
  {
    public static void IsNotNull(object value, string paramName)
    {
      if (value == null)
        throw new ArgumentNullException(paramName);
    }
  }
}
