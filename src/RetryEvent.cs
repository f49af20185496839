/*
 * Counts runs of the retry scene in PlayerPrefs, shows the count out of 3, and sets a message for
 * the counts 1 to 3.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class RetryEvent : MonoBehaviour
{
    [SerializeField] Text _counter = null;
    [SerializeField] Text _text = null;

    void Awake()
    {
        // The count defaults to 0. Example: the first visit shows "0 / 3" and stores 1, and the
        // second visit shows "1 / 3" with the first message. Counts of 0 or above 3 leave _text as
        // it is.
        int count = PlayerPrefs.GetInt("RetryCount");
        StringBuilder sb = new StringBuilder();
        sb.Append(count).Append(" / 3");
        _counter.text = sb.ToString();
        PlayerPrefs.SetInt("RetryCount",count+1);
        PlayerPrefs.Save();

        switch (count)
        {
            case 1:
                _text.text = "어 뭐야 이걸 다시 한다고?";
                break;
            case 2:
                _text.text = "딱히 뭐 많이 한다고 다 회차 엔딩이 있는 건 아닌데 뭐 한다는데 내가 막을 수는 없지";
                break;
            case 3:
                _text.text = "그럼 다시 같은 말을 반복 해야겠네 자 그럼 하나둘..다시!";
                // DeleteAll also erases the counter just saved as 4, so the next visit reads 0
                // again.
                PlayerPrefs.DeleteAll();
                break;
        }
    }

    public void OutButton()
    {
        Application.Quit();
    }
}
