/*
 * Shows three Silmang lines and a Sad closing line through onceSystem; it sets no save flags.
 */
using UnityEngine;

public class BuyEventText : NovelText
{
    public override void Execute()
    {
        onceSystem.Write("뭐야 잠깐 이런 세상에 이게 뭐야! 지금 무슨 짓을 한 거야 너!", HeadType.Silmang);
        onceSystem.Write("완전 광기에 찌들었어 미쳐버린 거라고 이럴 수가", HeadType.Silmang);
        onceSystem.Write("그렇게 날아간 돈은 아무리 후회하고 되뇌어 봐도 돌아오지 않는다고", HeadType.Silmang);
        onceSystem.WriteEnd("흑흑...", HeadType.Sad);
    }
}
