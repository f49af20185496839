/*
 * Plays a short script through onceSystem. Its final step sets the love point to 1000 and turns
 * LovePointEvent off, so UIEvents will not start this script again.
 */
using UnityEngine;

public class LovePointText : NovelText
{
    public override void Execute()
    {
        onceSystem.Write("뭐야 뭐야 또 안 해주니까 많이 불편한가 봐?", HeadType.Silmang);
        onceSystem.AddCommand(() =>
        {
            onceSystem.NativeChange(HeadType.Smile);
            onceSystem.NativeWrite("알았어 알았어 결국 내가 또 나서야겠네");
            GameSave.LovePoint = 1000;
            GameSave.LovePointEvent = false;
        });
        onceSystem.Close();
    }
}
