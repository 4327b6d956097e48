// Replacement for the fleet backend: the JSON API that the app calls, answering from data.json and
// from each request. Sign-in is a plain stand-in: phone and password checked against the data file.
using System.Text.Json.Nodes;

namespace FleetServer;

public static class FleetServerHost
{
    public static async Task Main(string[] args)
    {
        var app = Build(args.FirstOrDefault() ?? "http://127.0.0.1:13008", Path.Combine(AppContext.BaseDirectory, "data.json"));
        await app.RunAsync();
    }

    /// <summary>Starts the server in this process; port 0 picks a free one. The address it got is in Urls.</summary>
    public static async Task<WebApplication> StartAsync(string url, string dataFile)
    {
        var app = Build(url, dataFile);
        await app.StartAsync();
        return app;
    }

    private static WebApplication Build(string url, string dataFile)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls(url);
        var app = builder.Build();
        var store = new FleetStore(JsonNode.Parse(File.ReadAllText(dataFile))!.AsObject());

        app.MapPost("/api/account/signin", (JsonObject request) => store.SignIn(request));
        app.MapPost("/api/account/update", (JsonObject request) => store.UpdateProfile(request));
        app.MapPost("/api/card/v4", (JsonObject request) => store.CardV4(request));
        app.MapPost("/api/card/v5", (JsonObject request) => store.CardV4(request));
        app.MapPost("/api/card/v6", (JsonObject request) => store.CardV4(request));
        app.MapPost("/api/card/v7", (JsonObject request) => store.CardV7(request));
        app.MapPost("/api/card/pin", (JsonObject request) => store.ChangePin(request));
        app.MapPost("/api/rating/reasons", (JsonObject request) => store.RatingReasons(request));
        app.MapPost("/api/rating/send", (JsonObject request) => store.ReceiveRating(request));
        app.MapGet("/api/rating/received", () => store.ReceivedRatings());
        return app;
    }
}

/// <summary>The backend's data and rules; every change stays in memory for the life of the server.</summary>
public class FleetStore(JsonObject data)
{
    private readonly object _lock = new();
    private readonly JsonArray _received = new();

    private IEnumerable<JsonObject> Users => data["users"]!.AsArray().Select(n => n!.AsObject());
    private IEnumerable<JsonObject> Cards => data["cards"]!.AsArray().Select(n => n!.AsObject());

    private static JsonObject Ok(JsonNode? payload) => new() { ["ErrorCode"] = 0, ["Data"] = payload };
    private static JsonObject Fail(string message) => new() { ["ErrorCode"] = 1, ["Message"] = message };
    private static string? Text(JsonObject node, string name) => node[name]?.GetValue<string>();

    private JsonObject? FindUser(JsonObject request, string phoneField)
    {
        return Users.FirstOrDefault(u => Text(u, "Phone") == Text(request, phoneField) && Text(u, "Password") == Text(request, "Password"));
    }

    private static JsonObject Profile(JsonObject user)
    {
        var profile = user.DeepClone().AsObject();
        profile.Remove("Password");
        return profile;
    }

    public JsonObject SignIn(JsonObject request)
    {
        lock (_lock)
        {
            var user = FindUser(request, "Phone");
            return user == null ? Fail("Wrong phone number or password.") : Ok(Profile(user));
        }
    }

    public JsonObject UpdateProfile(JsonObject request)
    {
        lock (_lock)
        {
            var user = FindUser(request, "Phone");
            if (user == null) return Fail("Wrong phone number or password.");
            if (string.IsNullOrWhiteSpace(Text(request, "Name"))) return Fail("A name is needed.");
            foreach (var field in new[] { "Name", "Gender", "Birthday", "Email", "Address" }) user[field] = request[field]?.DeepClone();
            // A referrer code is set once.
            if (string.IsNullOrEmpty(Text(user, "ReferrerCode"))) user["ReferrerCode"] = request["ReferrerCode"]?.DeepClone();
            return Ok(Profile(user));
        }
    }

    /// <summary>The customer's own card and its state, or the cards offered to link when none is theirs.</summary>
    private (string Status, string Message, JsonObject? Card, List<JsonObject> Candidates) LookUpCard(string mobile)
    {
        var card = Cards.FirstOrDefault(c => Text(c, "Mobile") == mobile);
        var candidates = Cards.Where(c => c["CandidateFor"]?.AsArray().Any(p => p?.GetValue<string>() == mobile) == true).ToList();
        if (card == null && candidates.Count > 0) return ("HaveMultipleCardButNoneMatching", "Cards to link were found.", null, candidates);
        if (card == null) return ("CardNotExist", "No card belongs to this phone number.", null, candidates);
        if (card["Locked"]?.GetValue<bool>() == true) return ("CardLocked", "Locked", card, candidates);
        var expire = card["ExpireDate"]?.GetValue<long>() ?? 0;
        var unlimited = card["IsUnlimited"]?.GetValue<bool>() == true;
        if (!unlimited && expire > 0 && expire < DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) return ("InvalidDateExpire", "Expired", card, candidates);
        return ("Success", "Active", card, candidates);
    }

    public JsonObject CardV4(JsonObject request)
    {
        lock (_lock)
        {
            var user = FindUser(request, "Mobile");
            if (user == null) return Fail("Wrong phone number or password.");
            var (status, message, card, _) = LookUpCard(Text(user, "Phone")!);
            return Ok(new JsonObject
            {
                ["Status"] = status,
                ["Message"] = message,
                ["CardDetail"] = card?.DeepClone(),
                ["ServerColorSet"] = card?["CardColor"]?.DeepClone()
            });
        }
    }

    public JsonObject CardV7(JsonObject request)
    {
        lock (_lock)
        {
            var user = FindUser(request, "Mobile");
            if (user == null) return Fail("Wrong phone number or password.");
            var (status, message, card, candidates) = LookUpCard(Text(user, "Phone")!);
            return Ok(new JsonObject
            {
                ["Status"] = status,
                ["Message"] = message,
                ["AssociateCard"] = card?.DeepClone(),
                ["CardDetails"] = new JsonArray(candidates.Select(c => (JsonNode)c.DeepClone()).ToArray())
            });
        }
    }

    public JsonObject ChangePin(JsonObject request)
    {
        lock (_lock)
        {
            var user = FindUser(request, "Mobile");
            if (user == null) return Fail("Wrong phone number or password.");
            var card = Cards.FirstOrDefault(c => Text(c, "Mobile") == Text(user, "Phone") && Text(c, "Serial") == Text(request, "Serial"));
            if (card == null) return Fail("No such card.");
            if (Text(card, "PaymentPin") != Text(request, "CurrentPin")) return Fail("The current PIN is wrong.");
            if (string.IsNullOrEmpty(Text(request, "NewPin"))) return Fail("A new PIN is needed.");
            card["PaymentPin"] = Text(request, "NewPin");
            return Ok(null);
        }
    }

    public JsonObject RatingReasons(JsonObject request)
    {
        var star = request["Star"]?.GetValue<int>();
        var reasons = data["ratingReasons"]!.AsArray().Where(r => r!["Star"]!.GetValue<int>() == star).Select(r => r!.DeepClone());
        return Ok(new JsonArray(reasons.ToArray()));
    }

    public JsonObject ReceiveRating(JsonObject request)
    {
        var star = request["Star"]?.GetValue<int>() ?? 0;
        if (star < 1 || star > 5) return Fail("Choose from one to five stars.");
        lock (_lock) _received.Add(request.DeepClone());
        return Ok(null);
    }

    public JsonArray ReceivedRatings()
    {
        lock (_lock) return _received.DeepClone().AsArray();
    }
}
