/*
 * Restart reloads the active scene by its name, which brings its objects back to their loaded
 * state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 重新开始游戏
/// </summary>
public class RestartGame : MonoBehaviour {
	
	void Start () {
		
	}

    public void Restart () {
        SceneManager.LoadScene (SceneManager.GetActiveScene().name);
    }

}
