/*
 * Plays the ending transition through a full-screen image. FadeIn locks touch, closes the option
 * UI and raises the image's alpha from 0 to 1. At full cover it switches to the ending outfit and
 * the sakura background and starts FadeOut. FadeOut lowers alpha back to 0, hides the image, calls
 * the system's TouchEvent and unlocks touch.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EndingEvent:MonoBehaviour {

    [SerializeField]
    private Image _image;
    [SerializeField]
    private GameSystem _system;

    /// <summary>
    /// Alpha changes by speed per second, so with speed 1 each fade takes about one second.
    /// </summary>
    private readonly float speed = 1f;

    public void Execute() {
        StartCoroutine(nameof(FadeIn));
    }

    private IEnumerator FadeIn() {
        float alpha = 0f;
        _system.IsLockTouch = true;
        _system.OffOption();
        _image.gameObject.SetActive(true);
        while (true) {
            _image.color = new Color(_image.color.r, _image.color.g, _image.color.b, alpha);
            alpha += speed * Time.smoothDeltaTime;

            if(alpha >= 1f) {
                // The outfit and background change while the image fully covers the screen, so the
                // swap is hidden.
                _system.SetEndingClothes();
                _system.SetBackground(true);
                StopCoroutine(nameof(FadeIn));
                StartCoroutine(nameof(FadeOut));
                yield return null;
            }
            yield return null;
        }
    }

    private IEnumerator FadeOut() {
        float alpha = 1f;
        while (true) {
            _image.color = new Color(_image.color.r, _image.color.g, _image.color.b, alpha);
            alpha -= speed * Time.smoothDeltaTime;

            if(alpha <= 0f) {
                _image.gameObject.SetActive(false);
                _system.TouchEvent();
                StopCoroutine(nameof(FadeOut));
                _system.IsLockTouch = false;
                yield return null;
            }
            yield return null;
        }
    }
}
