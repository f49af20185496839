/*
 * Shows a single closing line through onceSystem, passing no HeadType.
 */
using UnityEngine;

public class NotingMidTouchText : NovelText
{
    public override void Execute()
    {
        onceSystem.WriteEnd("ㅋㅋ 지가 없애고 만지고 있네 싸이코패스인가 ㅋㅋㅋ");
    }
}
