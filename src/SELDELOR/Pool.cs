namespace SELDELOR {
    /// <summary>
    /// Objects come from the creator and are initialized; deleted ones are uninitialized and given
    /// back to it.
    /// </summary>
    public class Pool<T> {
        ICreator<T> creator;
        IInitializer<T> initializer;

        public Pool (ICreator<T> creator, IInitializer<T> initializer) {
            this.creator = creator;
            this.initializer = initializer;
        }

        public T New () {
            T t = creator.New ();
            initializer.Initialize (t);
            return t;
        }

        public void Delete (T t) {
            initializer.Uninitialize (t);
            creator.Delete (t);
        }
    }
}
