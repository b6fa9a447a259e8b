/*
 * Login request message, id 2001 version 1, with two string fields sent only when non-empty.
 */
using System;

[Message(2001, 1)]
class LoginRequest : Message
{
    [MessageField(1,WireFormat.STRING, "")]
	public String token = "";
    [MessageField(2,WireFormat.STRING, "")]
	public String platform = "";

	public LoginRequest() : base(2001, 1) { }
}
