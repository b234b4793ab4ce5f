namespace SELDELOR {
    /// <summary>
    /// New makes a copy of the prefab; Delete destroys the copy.
    /// </summary>
    public class ObjectInstantiater<T> : ICreator<T> where T : UnityEngine.Object {
        T prefab;

        public ObjectInstantiater (T prefab) {
            this.prefab = prefab;
        }

        public T New () {
            return UnityEngine.Object.Instantiate (prefab);
        }

        public void Delete (T t) {
            UnityEngine.Object.Destroy (t);
        }
    }
}
