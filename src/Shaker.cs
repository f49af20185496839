/*
 * Jitters a RectTransform around the anchored position captured in Awake, then returns it there
 * and sets IsDone. A new DoShake restarts the coroutine.
 */
using UnityEngine;
using System.Collections;

public class Shaker : MonoBehaviour
{
    [SerializeField] private RectTransform _transform = null;
    public bool IsDone { get; private set; }

    [SerializeField] private float _shakeAmount = 0.7f;
    [SerializeField] public float _decreaseFactor = 1.0f;

    private float _shake = 0f;
    private Vector2 _origin;

    void Awake()
    {
        _origin = _transform.anchoredPosition;
        IsDone = false;
    }

    public void DoShake(float shakeTime)
    {
        _shake = shakeTime;
        IsDone = false;
        StopCoroutine("Shake");
        StartCoroutine("Shake");
    }

    IEnumerator Shake()
    {
        while (true)
        {
            if (_shake > 0)
            {
                // Each frame the offset is a random point within a circle of radius _shakeAmount
                // around the origin.
                Vector2 random = Random.insideUnitCircle;
                _transform.anchoredPosition = new Vector2(_origin.x + random.x * _shakeAmount, _origin.y + random.y * _shakeAmount);
                // _shake is a time budget. Example: DoShake(1) with _decreaseFactor 2 lasts about
                // 0.5 seconds, because 2 × deltaTime is taken each frame.
                _shake -= Time.deltaTime * _decreaseFactor;
            }
            else
            {
                _shake = 0f;
                _transform.anchoredPosition = _origin;
                IsDone = true;
                StopCoroutine("Shake");
                yield return null;
            }
            yield return null;
        }
    }
}
