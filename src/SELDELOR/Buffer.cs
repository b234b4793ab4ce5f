using System.Collections.Generic;

namespace SELDELOR {
    /// <summary>
    /// Keeps the objects given back and hands them out again before asking its creator for new ones.
    /// </summary>
    public class Buffer<T> : ICreator<T> {
        ICreator<T> creator;
        Stack<T> kept = new Stack<T> ();

        public Buffer (ICreator<T> creator) {
            this.creator = creator;
        }

        public T New () {
            return kept.Count > 0 ? kept.Pop () : creator.New ();
        }

        public void Delete (T t) {
            kept.Push (t);
        }
    }
}
