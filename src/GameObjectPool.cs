/*
 * Wraps a SELDELOR.Pool of GameObjects so that callers can use it as an ICreator, with New and
 * Delete passing straight to the pool. The prefab constructors build an ObjectInstantiater for the
 * prefab, put it inside a Buffer, and put the Buffer inside the Pool. The other constructors hand
 * a given creator to the Pool directly. Constructors that take no initializer supply a new
 * ObjectLoader.
 */
using UnityEngine;

/// <summary>
/// Adapts a SELDELOR.Pool of GameObjects behind a creator interface with New and Delete.
/// </summary>
public class GameObjectPool: SELDELOR.ICreator<GameObject> {
  /// <summary>
  /// Set only by the prefab constructors; it stays null when the pool is built from an existing
  /// creator.
  /// </summary>
  GameObject prefab;
  SELDELOR.Pool<GameObject> pool;

  public GameObjectPool(GameObject _prefab):this(_prefab, new SELDELOR.ObjectLoader())
  {
  }

  public GameObjectPool(SELDELOR.ICreator<GameObject> cache):this(cache, new SELDELOR.ObjectLoader())
  {
  }

  public GameObjectPool(GameObject _prefab, SELDELOR.IInitializer<GameObject> initializer)
  {
    prefab = _prefab;
    SELDELOR.ICreator<GameObject> cache = new SELDELOR.ObjectInstantiater<GameObject>(prefab);
    SELDELOR.ICreator<GameObject> buffer = new SELDELOR.Buffer<GameObject>(cache);
    pool = new SELDELOR.Pool<GameObject>(buffer, initializer);
  }

  public GameObjectPool(SELDELOR.ICreator<GameObject> cache, SELDELOR.IInitializer<GameObject> initializer)
  {
    pool = new SELDELOR.Pool<GameObject>(cache, initializer);
  }
    
  public GameObject New()
  {
    return pool.New();
  }

  public void Delete(GameObject o)
  {
    pool.Delete(o);
  }

}
