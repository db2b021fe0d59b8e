using System;

namespace Vector.PopupList.Data
{
  /// <summary>
  /// Class representing a servicer provider interface.
  /// </summary>
  public interface IServiceProvider
  {
    /// <summary>
    /// Gets the item.
    /// </summary>
    /// <typeparam name="T">The class to be returned.</typeparam>
    /// <returns>Returns a class that is defined with type T.</returns>
    T GetService<T>() where T : class;
  }
}
