/// <summary>
/// 服务器公告, registered by MessageMgr at construction
/// </summary>
[Message(1002, 1)]
class NoticeMssage : Message
{
	public NoticeMssage() : base(1002, 1) { }
}
