using UnityEngine;

public class TouchDelay : MonoBehaviour
{
    /// <summary>터치 딜레이 입니다.</summary>
    [SerializeField]
    private float _delay = 0.5f;

    /// <summary>
    /// 터치 딜레이가 끝났는지 얻거나, 지정해줍니다.
    /// </summary>
    public bool Ready { get; private set; }

    void Awake()
    {
        Ready = true;
    }

    /// <summary>
    /// 터치 딜레이 상태를 다시 설정합니다.한 번 실행될 경우
    /// _delay 이후에 다시 Ready가 True로 바뀝니다.
    /// </summary>
    public void ReReady()
    {
        Ready = false;
        Invoke("WaitReady", _delay);
    }

    private void WaitReady()
    {
        Ready = true;
    }
}
