/*
 * Paired setup and teardown calls applied to an existing object of type T.
 */
namespace SELDELOR {
    public interface IInitializer<T> {
        void Initialize (T t);
        void Uninitialize (T t);
    }
}
