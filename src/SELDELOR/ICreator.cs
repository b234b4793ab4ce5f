/*
 * Create and delete contract for the pools and creators; New returns, and Delete accepts, the same
 * type.
 */
namespace SELDELOR {
    public interface ICreator<T> {
        T New ();
        void Delete (T t);
    }
}
