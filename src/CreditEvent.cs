/*
 * Runs the credit scene. Awake puts the saved player name into the credit text. Choosing the
 * special sequence hides the choice, shows the CG, plays a roar and shakes it. When the shake ends
 * the CG shrinks back to normal size and resets its position, after which a touch shows the retry
 * choice. Each ending choice writes a PlayerPrefs flag that ApplicationInit reads on the next
 * launch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class CreditEvent : MonoBehaviour {

    [SerializeField]
    private Text _text;
    [SerializeField]
    private GameObject _cg;
    [SerializeField]
    private GameObject _selection;
    [SerializeField]
    private AudioSource _roarSource;
    [SerializeField]
    private Shaker _shaker;

    [SerializeField]
    private GameObject _specialSelect;
    [SerializeField]
    private GameObject _retrySelect;

    private bool _finishRoar;

    private void Awake() {
        var msg = _text.text;
        var name = GameSave.Name;

        // Names longer than 10 characters keep their first 10 characters plus a Korean suffix. For
        // example, a 14-character name becomes 10 characters plus the suffix.
        if(name.Length > 10) {
            name = string.Format("{0}뭐시기", name.Substring(0, 10));
        }

        _text.text = msg.Replace("{_USER_INPUT_NAME_}", name);
    }

    public void ShowSpecial() {
        // Clears the flag so the next launch no longer forces the Credit scene.
        PlayerPrefs.SetInt("YouMustSeeSpecial", 0);
        PlayerPrefs.Save();
        StartCoroutine(nameof(WaitShake));
    }

    public void NoShowSpecial() {
        // Saving 1 makes ApplicationInit load the Credit scene on the next launch before anything
        // else.
        PlayerPrefs.SetInt("YouMustSeeSpecial", 1);
        PlayerPrefs.Save();
        Application.Quit();
    }

    private IEnumerator WaitShake() {
        _specialSelect.SetActive(false);
        _cg.SetActive(true);
        _roarSource.Play();
        // Argument 3f is passed to DoShake, and the loop below polls IsDone each frame.
        _shaker.DoShake(3f);

        while (true) {
            if(_shaker.IsDone == true) {
                // Starts the shrink step and then stops this coroutine by name, which works
                // because both were started with string names.
                StartCoroutine(nameof(OriginScaleAndPos));
                StopCoroutine(nameof(WaitShake));
                yield return null;
            }
            yield return null;
        }
    }

    private IEnumerator OriginScaleAndPos() {
        float scale = _cg.transform.localScale.x;
        _cg.transform.localPosition = Vector3.zero;
        while (true) {
            // The scale drops by 3 per second and is clamped to 1..4. Starting from 4, it reaches
            // 1 after about one second of frames.
            scale = Mathf.Clamp(scale - (Time.smoothDeltaTime * 3), 1f, 4f);

            _cg.transform.localScale = new Vector3(scale, scale, 1f);

            if(scale <= 1f) {
                _cg.transform.localScale = Vector3.one;
                StopCoroutine(nameof(OriginScaleAndPos));
                // Setting this flag lets TouchEvent show the retry choice. Touches before this
                // point do nothing.
                _finishRoar = true;
                yield return null;
            }
            yield return null;
        }
    }

    public void TouchEvent() {
        if(_finishRoar == true) {
            _retrySelect.SetActive(true);
        }
    }

    public void End() {
        // Both End and Retry set RetryCount to 1, so ApplicationInit loads the Retry scene on
        // later launches.
        PlayerPrefs.SetInt("RetryCount", 1);
        PlayerPrefs.Save();
        Application.Quit();
    }

    public void Retry() {
        PlayerPrefs.SetInt("RetryCount", 1);
        PlayerPrefs.Save();
        SceneManager.LoadScene("Retry");
    }
}
