using UnityEngine;

namespace SELDELOR {
    /// <summary>
    /// Activates an object when it is handed out and deactivates it when it is given back.
    /// </summary>
    public class ObjectLoader : IInitializer<GameObject> {
        public void Initialize (GameObject o) {
            o.SetActive (true);
        }

        public void Uninitialize (GameObject o) {
            o.SetActive (false);
        }
    }
}
