/// <summary>
/// Scripts the branch for the first selector option. After ClearCommands it registers a spoken
/// line, then a special image fetched from SpriteCache under the "Cookie" key, then a run of Write
/// lines, two of which pass a HeadType. Its last step runs FourthText's Execute and then
/// NativeClose, and SetSaveInfo stores "ThirdText_1".
/// </summary>
public class ThirdText_1 : NovelText
{
	public override void Execute()
	{
		system.ClearCommands();
		system.AddCommand(()=>
		{
			system.NativeWrite("하아... 하아... 아무말 하지 마..그냥 조용히 받아줘 내 마음이야.. 그냥 아무 의심 없이 먹어줘...");
		});
		system.AddCommand(()=>
		{
			system.ShowSpecial(system.SpriteCache.Get("Cookie"));
		});
		system.Close();
		system.Write("흠... 얀데레라는게 말이야 일단 질투만 안 하면 최고의 여친이 아닐까");
		system.Write("나만 바라보고 나만을 사랑해주잖아 얼마나 좋아");
		system.Write("그리고 질투라는게 일단 상대가 있어야 하는 거잖아");
		system.Write("그런데 세상에 나를 좋아해주는 여자가 둘이나 될 리가 없잖아",HeadType.Smile);
		system.Write("그... 아무리 그래도 우리 엄마한테 질투심을 느끼진 않겠지?",HeadType.Side);
		system.Write("우리 집 개라던가... 흠... 아 그리고 만약에 칼 든 여자가 널 쫒아오잖아");
		system.Write("그럼 호신술이라던가 무술 같은 거 있잖아...");
		system.Write("그런 거 하지 말고 그냥 냅다 도망쳐, 하지마 그런거 그러다 죽어...");
		system.Write("뭐 막 니가 여자를 제압하고 그럴 자신이 있잖아?");
		system.Write("그럼 당연히 그 여자보다 빨리 뛸 자신도 있겠지? 그냥 깝치지 말고 경찰서로 달려 그게 답이야... 신고나 해");
		system.AddCommand(()=>
		{
			NovelText next = new FourthText();
			next.Execute();
			system.NativeClose();
		});
		system.SetSaveInfo("ThirdText_1");
	}
}
