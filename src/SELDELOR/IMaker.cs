/*
 * Factory contracts: one makes a T from nothing, the other makes an R from a P.
 */
namespace SELDELOR {
	public interface IMaker<T> {
		T Make ();
	}

    public interface IMaker <P, R>  {
        R Make (P p);
    }
}
