/// <summary>
/// Scripts the branch for the second selector option. Unlike the other branches, two Write lines
/// follow the opening spoken line before the "Cookie" special image step and the Close call. More
/// Write lines follow, two passing a HeadType. The last step runs FourthText's Execute and then
/// NativeClose, and SetSaveInfo stores "ThirdText_2".
/// </summary>
public class ThirdText_2 : NovelText
{
	public override void Execute()
	{
		system.ClearCommands();
		system.AddCommand(()=>
		{
			system.NativeWrite("흥... 딱히 널 위해서 만든 건 아니니까!");
		});
		system.Write("그냥.. 뭐 너무 많이 만들어서 남았는데 버리긴 아까우니까 주는 거라고!");
		system.Write("그..그니까 넌 그냥 내 전용 음식물 쓰레기통 같은 거니까!");
		system.AddCommand(()=>
		{
			system.ShowSpecial(system.SpriteCache.Get("Cookie"));
		});
		system.Close();
		system.Write("흠.. 만약에 어떤 여자가 너를 막 싫어한다고 짜증낸다고 해보자");
		system.Write("여자는 뭐 주로 속내를 빙빙 돌려서 말한다고 하잖아 근데 너한테 그렇게 군다는 건");
		system.Write("너를 진짜 준내게 싫어하는거야 얼마나 싫어하면 필터도 안 거치고 그렇게 화를 낼까");
		system.Write("뭔가 내가 모르게 잘못을 하진 않았는가 고민을 좀 해보자고");
		system.Write("근데 말이야 인생이란게 진짜 아무 이유 없이 나를 싫어하는 사람이 존재한단 말이야");
		system.Write("그럴 때는 뭐 어쩔 수 없잖아 기왕 이유 없이 미움받을 거 정성스럽게 이유를 만들어 줘야지",HeadType.Smile);
		system.Write("이 세상에서 거지같이 굴어도 오냐오냐 해주는 사람은 자기 부모님 밖에 없다는 것을");
		system.Write("뇌리에 새겨줘야지 그래야 다른 희생자가 안 나올 거 아니야",HeadType.Mooyo);
		system.AddCommand(()=>
		{
			NovelText next = new FourthText();
			next.Execute();
			system.NativeClose();
		});
		system.SetSaveInfo("ThirdText_2");
	}
}
