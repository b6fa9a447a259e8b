/*
 * Test response, id 902: SYINT status, string sessionId and INT memberId, all with empty or zero
 * defaults.
 */
using System;

[Message(902, 1)]
class TestRespone : Message
{
    [MessageField(1,WireFormat.SYINT, 0)]
	public Int32 status = 0;
    [MessageField(2,WireFormat.STRING, "")]
	public String sessionId = "";
    [MessageField(3,WireFormat.INT, 0)]
	public Int32 memberId = 0;

	public TestRespone() : base(902, 1) { }
}
