/*
 * Shows one closing line with the Silmang face through onceSystem.
 */
using UnityEngine;

public class MidTouchText1 : NovelText
{
    public override void Execute()
    {
        onceSystem.WriteEnd("으응... 그러지 말아주세요...", HeadType.Silmang);
    }
}
