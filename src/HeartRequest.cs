/// <summary>
/// 心跳请求, registered by MessageMgr at construction
/// </summary>
[Message(1001, 1)]
class HeartRequest : Message
{
	public HeartRequest() : base(1001, 1) { }
}
