/*
 * Test message, id 901 version 1, with the same two string fields as LoginRequest.
 */
using System;

[Message(901, 1)]
class TestRequest : Message
{
    [MessageField(1,WireFormat.STRING, "")]
	public String token = "";
    [MessageField(2,WireFormat.STRING, "")]
	public String platform = "";

	public TestRequest() : base(901, 1) { }
}
