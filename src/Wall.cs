using UnityEngine;

public class Wall : MonoBehaviour
{
    /// <summary>타격할 시 내는 소리입니다.</summary>
    [SerializeField]
    private AudioSource _source;

    /// <summary>
    /// 플레이어가 벽에 닿으면 소리를 냅니다.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Player"))
        {
            _source.Play();
        }
    }
}
