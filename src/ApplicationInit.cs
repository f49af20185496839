/*
 * Chooses the startup scene from saved PlayerPrefs flags. A "YouMustSeeSpecial" value of 1 sends
 * the player to the Credit scene, and a nonzero "RetryCount" sends them to the Retry scene.
 * Otherwise it runs a one-time first-launch setup and then loads the scene set in the inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ApplicationInit : MonoBehaviour {

    [SerializeField]
    private string _loadSceneName;

    private void Awake() {
        // The checks run in order and each one returns, so the credit flag wins over the retry
        // count.
        if(PlayerPrefs.GetInt("YouMustSeeSpecial", 0).Equals(1)) {
            SceneManager.LoadScene("Credit");
            return;
        }
        if(!PlayerPrefs.GetInt("RetryCount", 0).Equals(0)) {
            SceneManager.LoadScene("Retry");
            return;
        }

        // First launch only: DeleteAll runs before the defaults are written, so the School dress,
        // RetryCount 0 and Init 1 survive. Init 1 stops this block from running again.
        if(PlayerPrefs.GetInt("Init", 0).Equals(0)) {
            PlayerPrefs.DeleteAll();
            GameSave.BodyDress = DressType.School;
            PlayerPrefs.SetInt("RetryCount", 0);
            PlayerPrefs.SetInt("Init", 1);
            PlayerPrefs.Save();
        }
        SceneManager.LoadScene(_loadSceneName);
    }
}
