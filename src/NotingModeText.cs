/*
 * Holds three short onceSystem scripts that UIEvents picks from when the noting toggle changes.
 * FirstUseNotingText plays on the first turn-on, UseNotingText on later turn-ons, and
 * NotUseNotingText on turn-off.
 */
using UnityEngine;

public class FirstUseNotingText : NovelText
{
    public override void Execute()
    {
        onceSystem.Write("이런 세상에 미친 이 악마 같은 녀석", HeadType.Huck);
        onceSystem.Write("내 가슴을 없애버렸어!", HeadType.Huck);
        onceSystem.Write("뭐... 됐어 쓰라고 만든 거니까 호기심 때문에 라도 눌러볼 수 있지");
        onceSystem.WriteEnd("덕분에 어깨가 좀 가벼워졌어", HeadType.Smile);
    }
}

public class UseNotingText : NovelText
{
    public override void Execute()
    {
        onceSystem.WriteEnd("하... 진짜..", HeadType.Mooyo);
    }
}

public class NotUseNotingText : NovelText
{
    public override void Execute()
    {
        onceSystem.WriteEnd("잘했어 넌 올바른 선택을 한 거야", HeadType.Smile);
    }
}
