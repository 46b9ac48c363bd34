// Stand-in for the SMS gateway's HTTP API: the gateway itself can't be reached from this machine,
// so this small server answers the SDK at its sandbox address (see start beside this file). It
// holds only what the SDK's calls use: tokens for one registered client, the send calls, which
// "send" by writing a line to the output, and campaigns kept in memory.
//
// Errors come back with a 4xx status as {"error": code, "error_description": text}, one code a
// kind of fault:
//   1001 bad client or grant        1002 unknown or expired token   1003 missing scope
//   1004 missing or bad field       1005 unknown campaign
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Unicode;

const int BAD_CLIENT = 1001, BAD_TOKEN = 1002, MISSING_SCOPE = 1003, BAD_FIELD = 1004, UNKNOWN_CAMPAIGN = 1005;
const int EXPIRES_IN = 3600;

var builder = WebApplication.CreateBuilder(args);
// Replies keep their names and text as they are, so a decoded message reads as it was sent.
builder.Services.ConfigureHttpJsonOptions(o => {
	o.SerializerOptions.PropertyNamingPolicy = null;
	o.SerializerOptions.Encoder = JavaScriptEncoder.Create(UnicodeRanges.All);
});
var app = builder.Build();

string clientId = app.Configuration["Gateway:ClientId"] ?? "";
string clientSecret = app.Configuration["Gateway:ClientSecret"] ?? "";
var tokens = new ConcurrentDictionary<string, (DateTime Expires, string[] Scopes)>();
var campaigns = new ConcurrentDictionary<string, Dictionary<string, string>>();
long lastMessage = 0, lastCampaign = 0;

static string Field(Dictionary<string, string> body, string name) => body.TryGetValue(name, out var value) && value != null ? value : "";
static IResult Error(int code, string text, int status = 400) => Results.Json(new { error = code, error_description = text }, statusCode: status);

app.MapPost("/oauth2/token", (Dictionary<string, string> body) => {
	if (Field(body, "grant_type") != "client_credentials")
		return Error(BAD_CLIENT, "grant_type must be client_credentials");
	if (clientId == "" || Field(body, "client_id") != clientId || Field(body, "client_secret") != clientSecret)
		return Error(BAD_CLIENT, "unknown client or wrong secret", 401);
	string scope = Field(body, "scope");
	string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(20));
	tokens[token] = (DateTime.UtcNow.AddSeconds(EXPIRES_IN), scope.Split(' ', StringSplitOptions.RemoveEmptyEntries));
	Console.WriteLine($"token issued to {clientId} for session {Field(body, "session_id")}, scope '{scope}'");
	return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = EXPIRES_IN, scope });
});

// Null when the call's token was issued here, has not expired and holds the scope asked for.
IResult? Refused(Dictionary<string, string> body, string? scope)
{
	if (!tokens.TryGetValue(Field(body, "access_token"), out var token) || token.Expires < DateTime.UtcNow)
		return Error(BAD_TOKEN, "access_token is unknown or expired", 401);
	if (scope != null && !token.Scopes.Contains(scope))
		return Error(MISSING_SCOPE, $"the token lacks the scope {scope}", 403);
	return null;
}

// Gives one message a new id and writes it out; null when its sender, phone or text is empty.
Dictionary<string, object>? Send(string senderField, string sender, string phone, string text)
{
	if (sender == "" || phone == "" || text == "")
		return null;
	long id = Interlocked.Increment(ref lastMessage);
	Console.WriteLine($"sms {id} from {sender} to {phone}: {text}");
	return new Dictionary<string, object> { ["MessageId"] = id, ["Phone"] = phone, [senderField] = sender, ["Message"] = text };
}

// A send call: Message comes as Base64 of UTF-8; MOId must be positive and Priority a number.
void MapSend(string path, string? scope, string senderField)
{
	app.MapPost(path, (Dictionary<string, string> body) => {
		var refused = Refused(body, scope);
		if (refused != null)
			return refused;
		string text;
		try {
			text = Encoding.UTF8.GetString(Convert.FromBase64String(Field(body, "Message")));
		} catch (FormatException) {
			return Error(BAD_FIELD, "Message is not Base64");
		}
		if (body.ContainsKey("MOId") && !(int.TryParse(Field(body, "MOId"), out int moId) && moId > 0))
			return Error(BAD_FIELD, "MOId must be a positive number");
		int priority = 0;
		if (body.ContainsKey("Priority") && !int.TryParse(Field(body, "Priority"), out priority))
			return Error(BAD_FIELD, "Priority must be a number");
		var sent = Send(senderField, Field(body, senderField), Field(body, "Phone"), text);
		if (sent == null)
			return Error(BAD_FIELD, $"{senderField}, Phone and Message must not be empty");
		if (body.ContainsKey("Priority"))
			sent["Priority"] = priority;
		return Results.Json(sent);
	});
}

MapSend("/api/push-brandname", "send_brandname", "BrandName");
MapSend("/api/push-brandname-otp", "send_brandname_otp", "BrandName");
MapSend("/api/push-brandname-otp-priority", "send_brandname_otp", "BrandName");
MapSend("/api/pust-mt-ads", null, "ServiceNum");
MapSend("/api/push-mtactive", null, "ServiceNum");
MapSend("/api/push-mtactive-priority", null, "ServiceNum");

app.MapPost("/api/create-campaign", (Dictionary<string, string> body) => {
	var refused = Refused(body, null);
	if (refused != null)
		return refused;
	if (Field(body, "CampaignName") == "" || Field(body, "BrandName") == "" || Field(body, "Message") == "")
		return Error(BAD_FIELD, "CampaignName, BrandName and Message must not be empty");
	string code = "CP" + Interlocked.Increment(ref lastCampaign);
	campaigns[code] = body;
	return Results.Json(new { CampaignCode = code, CampaignName = Field(body, "CampaignName") });
});

app.MapPost("/api/push-brandname-ads", (Dictionary<string, string> body) => {
	var refused = Refused(body, null);
	if (refused != null)
		return refused;
	if (!campaigns.TryGetValue(Field(body, "CampaignCode"), out var campaign))
		return Error(UNKNOWN_CAMPAIGN, "no campaign has this CampaignCode", 404);
	string[] phones = Field(body, "PhoneList").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
	if (phones.Length == 0)
		return Error(BAD_FIELD, "PhoneList holds no number");
	return Results.Json(phones.Select(phone => Send("BrandName", campaign["BrandName"], phone, campaign["Message"])));
});

app.Run();
