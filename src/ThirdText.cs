/*
 * Scripts one scene by registering steps on the shared system in call order: spoken lines, a
 * LovePoint change, then a three-way choice. ClearCommands comes first so steps left from an
 * earlier scene are not mixed in. The final step reads the choice and runs the matching branch
 * scene, and SetSaveInfo records this scene's name.
 */
using UnityEngine;

public class ThirdText : NovelText
{
	public override void Execute()
	{
		system.ClearCommands();
		system.AddCommand(()=>
		{
			system.NativeChange(HeadType.Smile);
			system.NativeWrite("이야 이제 좀 적당히 플레이 타임이 나온 것 같은데?");
		});
		system.Close();
		system.WriteEnd("잠깐만 지금 뭔가 굉장히 불편한 무언가가 느껴지는데...", HeadType.Mooyo);
		system.AddCommand(()=>
		{
			// The assignment happens only when this lambda is invoked, not when Execute runs.
			GameSave.LovePoint = 100;
			system.NativeChange(HeadType.Smile);
			system.NativeWrite("하하하 그래 이거야");
		});
		system.Close();
		system.Write("걱정하지 마 호감도를 조금 덜어내긴 했지만 아까도 말했잖아");
		system.WriteEnd("저게 높다고 내가 널 좋아하는 것도 아니고 낮다고 널 싫어하는 것도 아니니까");
		system.Write("흠 슬슬 좀 지겨워할 것 같은데 너한테 그런 중노동을 시켰으니까");
		system.WriteEnd("우리도 너한테 뭔가 해줘야겠지");
		system.Write("잠시만... 그래 니가 뭘 좋아할지 몰라서 너에게 조금 까다로운 선택을 강요해야겠네");
		system.WriteEnd("우리가 현실 여자는 몰라도 이런 건 참 잘하거든",HeadType.Smile);
		system.ShowSelecter("Type-Selector","얀데레","츤데레","쿨데레");
		system.AddCommand(()=>
		{
			NovelText next = null;
			// This step comes after ShowSelecter, so it reads that choice. The key must equal one
			// of the three labels passed there, because next is used without a null check.
			string key = system.GetSelect("Type-Selector");
			if (key.Equals("얀데레"))
			{
				next = new ThirdText_1();
			}
			else if (key.Equals("츤데레"))
			{
				next = new ThirdText_2();
			}
			else if (key.Equals("쿨데레"))
			{
				next = new ThirdText_3();
			}
			next.Execute();
			system.TouchEvent();
		});
		system.SetSaveInfo("ThirdText");
	}
}
