/*
 * Declares a registry that stores, looks up, removes and clears reference-type services, selected
 * only by their type parameter.
 */
namespace Vector.PopupList.Data.Services
{
    /// <summary>
    /// A registry of services
    /// </summary>
    internal interface IServiceRegistry
    {
        void RegisterService<T>(T service) where T : class;

        T GetService<T>() where T : class;
        bool TryGetService<T>(out T service) where T : class;

        void UnregisterService<T>() where T : class;

        void Clear();
    }
}
